using System.Collections.Generic;
using Jalnovik.EDS.ExcelAddIn.DataEntity;

namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    /// <summary>
    /// One component of a BOM table and the sub-parts within its rows.
    /// </summary>
    public class TableComponentInfo : DataTableComponentInfoBase
    {
        public string ComponentNo { get; set; }
        public string MatSuffix { get; set; }
        public List<SubPartInfoBase> PartInfos { get; set; } = new List<SubPartInfoBase>();
    }
}
