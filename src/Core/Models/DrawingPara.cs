using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.Core.Models
{
    /// <summary>
    /// Drawing parameters of an upload.
    /// </summary>
    public class DrawingPara : EntityBase
    {
        public string PartNumberType { get; set; }
    }
}
