using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    /// <summary>
    /// One point of an XY table.
    /// </summary>
    public class XYTableEntity : EntityBase
    {
        public string Name { get; set; }
        public string X { get; set; }
        public string Y { get; set; }
    }
}
