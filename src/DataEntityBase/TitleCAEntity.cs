using Jalnovik.EDS.ExcelAddIn.DataEntity;

namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    /// <summary>
    /// The title range of an EBOM sheet.
    /// </summary>
    public class TitleCAEntity : Title
    {
        public string DocumentNo { get; set; }
        public string DrawingNo { get; set; }
        public string Revision { get; set; }
        public string Expand { get; set; }
    }
}
