/*
 * Holds one sub-part of an EBOM component; TakeSnapshotForEBom casts each component's PartInfos to
 * this type and turns PartNumber, Qty, ComponentClass and PartInfo into a BOM item under the
 * component.
 */
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.DataEntity.EBom
{
    /// <summary>
    /// One sub-part of an EBOM component.
    /// </summary>
    public class SubPartInfoEntity : SubPartInfoBase
    {
        public string PartNumber { get; set; }
        public double Qty { get; set; }
        public string MatSuffix { get; set; }
        public string ParentMatSuffix { get; set; }
        public string ChildMatSuffix { get; set; }
        public string ParaTo { get; set; }
        public string Drawing { get; set; }
        public string ComponentClass { get; set; }
        /// <summary>
        /// Copied into the BOM item's StandardPart, so a null here gives an item with no standard
        /// part.
        /// </summary>
        public StandardPartDto PartInfo { get; set; }
    }
}
