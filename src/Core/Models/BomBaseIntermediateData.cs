using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.Core.Models
{
    /// <summary>
    /// The document that an upload goes to.
    /// </summary>
    public class BomBaseIntermediateData : EntityBase
    {
        public string DocumentNo { get; set; }

        public string Revision { get; set; }
    }
}
