using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    /// <summary>
    /// One formula: the property it sets and the expression it sets it to.
    /// </summary>
    public class FormulaEntity : EntityBase
    {
        public string PropertyName { get; set; }
        public string FormulaDetailLinkupValue { get; set; }
        public bool IsPropFormula { get; set; }

        public int RowIndex
        {
            get { return RowRange.X; }
        }
    }
}
