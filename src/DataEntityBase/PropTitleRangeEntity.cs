using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    /// <summary>
    /// One property title row: the property's id and the internal parameter assigned to it.
    /// </summary>
    public class PropTitleRangeEntity : EntityBase
    {
        public string PropId { get; set; }
        public string PropInternalPara { get; set; }
    }
}
