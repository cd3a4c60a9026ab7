/*
 * Holds one EBOM snapshot as read from the workbook ranges: title, input and internal parameters
 * with their branch variants, formulas, property titles, BOM tables, CAD command and title info,
 * and XY tables. Every collection starts null until a reader such as EBomAllInfo.GetDataInfo fills
 * it. The single-item CAD getters expose the first entry of their list, giving null when the list
 * is missing or empty.
 */
using System.Collections.Generic;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.EBOM
{
    /// <summary>
    ///     EBom信息实体
    /// </summary>
    public class EBomSingleEntity : FileEntity, ICADEntity
    {
        /// <summary>
        /// Initializes nothing, so callers must not assume any list exists before a reader has run.
        /// </summary>
        public EBomSingleEntity()
        {
        }

        /// <summary>
        /// First title entity read, or null when none was found.
        /// </summary>
        public TitleCAEntity Title { get; set; }
        /// <summary>
        /// Combines the plain Input range with every PropInput range, in that order.
        /// </summary>
        public List<InputParameterEntity> InputParameters { get; set; }
        public List<InternalParameterEntity> InternalParameters { get; set; }
        public List<InputParameterEntity> InputParametersMainBranch { get; set; }
        public List<InternalParameterEntity> InternalParametersMainBranch { get; set; }
        public List<InputParameterEntity> InputParametersBranch { get; set; }
        public List<InternalParameterEntity> InternalParametersBranch { get; set; }
        /// <summary>
        /// Plain formulas first, then sorted property formulas, then formulas synthesized from
        /// property titles.
        /// </summary>
        public List<FormulaEntity> Formulas { get; set; }
        public List<PropTitleRangeEntity> PropTitleRangeEntities { get; set; }
        /// <summary>
        /// Each table entry carries its own sub-parts in PartInfos.
        /// </summary>
        public List<TableComponentInfo> BomTableEntitys { get; set; }
        public IList<CADTitleInfo> CADTitleInfos { get; set; }
        public IList<CADCommandInfo> CADPropertyInfos { get; set; }
        public IList<CADCommandInfo> CADFeatureInfos { get; set; }
        public IList<CADCommandInfo> CADDimensionsInfos { get; set; }
        public IList<CADCommandInfo> CADChildStatusInfos { get; set; }
        /// <summary>
        /// Null-safe shortcut: null when CADTitleInfos is null or empty, otherwise its first
        /// element; the four command getters below follow the same rule.
        /// </summary>
        public CADTitleInfo CADTitleInfo
        {
            get { return CADTitleInfos == null ? null : CADTitleInfos.FirstOrDefault(); }
        }
        public CADCommandInfo CADPropertyInfo
        {
            get { return CADPropertyInfos == null ? null : CADPropertyInfos.FirstOrDefault(); }
        }
        public CADCommandInfo CADFeatureInfo
        {
            get { return CADFeatureInfos == null ? null : CADFeatureInfos.FirstOrDefault(); }
        }

        public CADCommandInfo CADDimensionsInfo
        {
            get { return CADDimensionsInfos == null ? null : CADDimensionsInfos.FirstOrDefault(); }
        }

        public CADCommandInfo CADChildStatusInfo
        {
            get { return CADChildStatusInfos == null ? null : CADChildStatusInfos.FirstOrDefault(); }
        }

        /// <summary>
        /// Empty rather than null when read by GetDataInfo without an XYTable range.
        /// </summary>
        public List<XYTableEntity> XyTableEntities { get; set; }
    }
}
