using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    /// <summary>
    /// One CAD command row (property, dimension, child status or feature) of one CAD type.
    /// </summary>
    public class CADCommandInfo : EntityBase
    {
        public string CadType { get; set; }
    }
}
