/*
 * Turns one entity of a named range into VB assignments. The constructor reads the range's
 * configured columns into CompileAttribute objects, and Compile stores the entity and walks those
 * attributes in column order. For each member column that has text, it adds one statement to
 * OwnerFunction. BomVariable and OwnerFunction must be set before Compile is called.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Velririx.EDS.EPD.File.Data;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Writes an entity's member columns as assignments on BomVariable into OwnerFunction.
    /// </summary>
    public class CompileEntityBase<T> where T : EntityBase
    {
        public CompileEntityBase(string rangeName)
        {
            ExcelRangeName = rangeName;
            Attributes = FileData.Instance.RangeConfigInfoCollections[rangeName].RangeFullInfo.Columns.Select(c => new CompileAttribute(c)).ToList();
        }

        public string ExcelRangeName { get; private set; }

        public List<CompileAttribute> Attributes { get; private set; }

        public VBVariable BomVariable { get; set; }

        public VBFunction OwnerFunction { get; set; }

        public T EntityObject { get; private set; }

        public virtual void Compile(T entity)
        {
            EntityObject = entity;
            foreach (var attribute in Attributes) CompileForOneProp(attribute);
        }

        /// <summary>
        /// A member column with a value becomes BomVariable.Member = value.
        /// </summary>
        public virtual void CompileForOneProp(CompileAttribute info)
        {
            // Convert.ToString gives an empty string for null, so a column that is neither in the
            // cell data nor a property is skipped; the invariant culture keeps a value such as 1.5
            // as 1.5 in any locale.
            var text = Convert.ToString(info.FetchValue(EntityObject), CultureInfo.InvariantCulture);
            if (!info.IsInMember() || string.IsNullOrEmpty(text)) return;
            OwnerFunction.AddStatement(new VBStatementConst(VBCodeGenMisc.Assigment(BomVariable.GetProperty(info.BomMemberName), ValueText(text))));
        }

        /// <summary>
        /// By default the value is written as a quoted string literal; subclasses override this to
        /// render values differently.
        /// </summary>
        protected virtual string ValueText(string text)
        {
            return VBCodeGenMisc.StringLiteral(text);
        }
    }
}
