using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    /// <summary>
    /// The CAD title of one CAD type.
    /// </summary>
    public class CADTitleInfo : EntityBase
    {
        public string CadType { get; set; }
    }
}
