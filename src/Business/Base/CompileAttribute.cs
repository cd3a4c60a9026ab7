using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// One configured column as the compilers see it: the BOM member it fills, if any, and
    /// whether it is the key of the If/ElseIf chain.
    /// </summary>
    public class CompileAttribute
    {
        public CompileAttribute(RangeColumnDto column)
        {
            ColumnName = column.Name;
            BomMemberName = column.BomMember;
            IsIfElseKey = column.IsIfElseKey;
        }

        public string ColumnName { get; private set; }

        public string BomMemberName { get; private set; }

        public bool IsIfElseKey { get; private set; }

        public bool IsInMember()
        {
            return !string.IsNullOrEmpty(BomMemberName);
        }

        /// <summary>
        /// The entity's cell text of this column, else its property of that name.
        /// </summary>
        public object FetchValue(object entity)
        {
            string text;
            if (((EntityBase)entity).Data.TryGetValue(ColumnName, out text)) return text;
            var property = entity.GetType().GetProperty(ColumnName);
            return property == null ? null : property.GetValue(entity);
        }
    }
}
