/*
 * Assembles EBOM workbook data into two EBomSingleEntity snapshots, EBom and EBomM. GetDataInfo
 * builds one snapshot from the range configurations held by FileData.Instance, looking each range
 * up by a find name and reading its entities from the cache. ReadCompileData chooses which
 * property receives the result by file type, and ReadSheetInfo fills both. Formulas are merged
 * from plain, per-property and property-title sources in a fixed order, and sub-part data is
 * attached to each BOM table's rows. The whole holder can be saved and reloaded through
 * ReaderHelper.
 */
using System.Collections;
using System.Linq;
using Velririx.EDS.EPD.File.Data;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EDS.ExcelAddIn.DataEntity.EBom;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EGI.PlatformService.Contract.Dto;
using System.Collections.Generic;

namespace Jalnovik.EDS.ExcelAddIn.Business.EBOM
{
    public class EBomAllInfo
    {
        #region [Variables and Properties.] 

        /// <summary>
        /// Receives the snapshot for the five plain EBOM file types, and for any unlisted type as a
        /// fallback.
        /// </summary>
        public EBomSingleEntity EBom { get; set; }
        /// <summary>
        /// Receives the snapshot for MainEBom only; ReadCompileData leaves it as it was for every
        /// other type.
        /// </summary>
        public EBomSingleEntity EBomM { get; set; }
        #endregion [Variables and Properties.]

        #region [Constructors and Initializers.]


        #endregion [Constructors and Initializers.]

        #region [Methods.]

        /// <summary>
        /// Rebuilds one snapshot per call, so the other property keeps whatever an earlier call or
        /// ReadSheetInfo stored.
        /// </summary>
        public void ReadCompileData(FileTypeFlag fileType)
        {
            switch (fileType)
            {
                case FileTypeFlag.TopEbom:
                case FileTypeFlag.SubTopEbom:
                case FileTypeFlag.JueTopEbom:
                case FileTypeFlag.ExpressEbom:
                case FileTypeFlag.PartEbom:
                    EBom = GetDataInfo(fileType);
                    break;
                case FileTypeFlag.MainEBom:
                    EBomM = GetDataInfo(fileType);
                    break;
                // Any other flag is read as TopEbom and lands in EBom, so EBomM is never set from
                // this branch.
                default:
                    EBom = GetDataInfo(FileTypeFlag.TopEbom);
                    break;
            }
        }

        /// <summary>
        /// Builds a fresh EBomSingleEntity on every call, so two calls never share lists or
        /// entities.
        /// </summary>
        protected EBomSingleEntity GetDataInfo(FileTypeFlag fileType)
        {
            EBomSingleEntity singleEntity = new EBomSingleEntity();
            // The snapshot's ConfigList must be filled first, because every later GetRangeConfig…
            // lookup on singleEntity searches it.
            singleEntity.ConfigList = FileData.Instance.RangeConfigInfoCollections.Select(o => o.Value).ToList();
            var listConfig = singleEntity.GetRangeConfigByFindName("Title");
            // Only the first title entity is kept; with none read, Title is null.
            singleEntity.Title = singleEntity.GetEntityListFromCache<TitleCAEntity>(listConfig).FirstOrDefault();

            // Input and Internal are optional; a missing range leaves the list null, and the Prop
            // loops below create it on demand.
            listConfig = singleEntity.GetRangeConfigByFindName("Input");
            if (listConfig != null) singleEntity.InputParameters = singleEntity.GetEntityListFromCache<InputParameterEntity>(listConfig);

            listConfig = singleEntity.GetRangeConfigByFindName("Internal");
            if (listConfig != null) singleEntity.InternalParameters = singleEntity.GetEntityListFromCache<InternalParameterEntity>(listConfig);

            // Every PropInternal range is appended after the plain Internal entries; a null config
            // is skipped and a null read adds nothing.
            var listConfigs = singleEntity.GetRangeConfigListByFindName("PropInternal");
            if (listConfigs != null)
            {
                foreach (var config in listConfigs)
                {
                    if (config == null) continue;
                    if (singleEntity.InternalParameters == null) singleEntity.InternalParameters = new List<InternalParameterEntity>();
                    singleEntity.InternalParameters.AddRange(singleEntity.GetEntityListFromCache<InternalParameterEntity>(config) ?? new List<InternalParameterEntity>());
                }
            }

            listConfigs = singleEntity.GetRangeConfigListByFindName("PropInput");
            if (listConfigs != null)
            {
                foreach (var config in listConfigs)
                {
                    if (config == null) continue;
                    if (singleEntity.InputParameters == null) singleEntity.InputParameters = new List<InputParameterEntity>();
                    singleEntity.InputParameters.AddRange(singleEntity.GetEntityListFromCache<InputParameterEntity>(config) ?? new List<InputParameterEntity>());
                }
            }


            // The three branch lists are never null after this point: a missing range yields an
            // empty list.
            listConfig = singleEntity.GetRangeConfigByFindName("InputBranch");
            if (listConfig != null) singleEntity.InputParametersBranch = singleEntity.GetEntityListFromCache<InputParameterEntity>(listConfig);
            else singleEntity.InputParametersBranch = new List<InputParameterEntity>();

            listConfig = singleEntity.GetRangeConfigByFindName("InputMainBranch");
            if (listConfig != null) singleEntity.InputParametersMainBranch = singleEntity.GetEntityListFromCache<InputParameterEntity>(listConfig);
            else singleEntity.InputParametersMainBranch = new List<InputParameterEntity>();

            listConfig = singleEntity.GetRangeConfigByFindName("InternalBranch");
            if (listConfig != null) singleEntity.InternalParametersBranch = singleEntity.GetEntityListFromCache<InternalParameterEntity>(listConfig);
            else singleEntity.InternalParametersBranch = new List<InternalParameterEntity>();

            // Plain Formula entries come first in Formulas and keep their read order.
            listConfig = singleEntity.GetRangeConfigByFindName("Formula");
            if (listConfig != null) singleEntity.Formulas = singleEntity.GetEntityListFromCache<FormulaEntity>(listConfig);

            // PropFormula entries are collected apart, flagged IsPropFormula, and appended only
            // after being sorted together.
            listConfigs = singleEntity.GetRangeConfigListByFindName("PropFormula");
            var tempFormulars = new List<FormulaEntity>();
            if (listConfigs != null)
            {
                foreach (var config in listConfigs)
                {
                    if (config == null) continue;
                    if (singleEntity.Formulas == null) singleEntity.Formulas = new List<FormulaEntity>();
                    var tempFormula = singleEntity.GetEntityListFromCache<FormulaEntity>(config);
                    if (tempFormula != null)
                    {
                        tempFormula = tempFormula.OrderBy(o => o.RowIndex).ToList();
                        tempFormula.ForEach(o => o.IsPropFormula = true);
                        tempFormulars.AddRange(tempFormula);
                    }
                }
            }
            tempFormulars = tempFormulars.OrderBy(o => o.RowIndex).ToList();
            if (singleEntity.Formulas == null) singleEntity.Formulas = new List<FormulaEntity>();
            singleEntity.Formulas.AddRange(tempFormulars);

            listConfigs = singleEntity.GetRangeConfigListByFindName("PropTitle");
            // PropTitleRangeEntities is never null afterwards, so the loop below can iterate it
            // even when no PropTitle range exists.
            if (singleEntity.PropTitleRangeEntities == null) singleEntity.PropTitleRangeEntities = new List<PropTitleRangeEntity>();
            if (listConfigs != null)
            {
                foreach (var config in listConfigs)
                {
                    singleEntity.PropTitleRangeEntities.AddRange(singleEntity.GetEntityListFromCache<PropTitleRangeEntity>(config) ?? new List<PropTitleRangeEntity>());
                }
            }//PropTitleRangeEntities

            // Each property title with a non-empty PropInternalPara becomes a synthetic formula,
            // appended after the sorted prop formulas without re-sorting.
            foreach (var propTitle in singleEntity.PropTitleRangeEntities)
            {
                if (string.IsNullOrEmpty(propTitle.PropInternalPara)) continue;
                var tempFormula = new FormulaEntity();
                // For PropId 7 this yields PropertyName "PartPropAssignDic(7)" and Data["ID"] "7";
                // the row range is copied so the formula maps to the title's rows.
                tempFormula.PropertyName = $"PartPropAssignDic({propTitle.PropId})";
                tempFormula.FormulaDetailLinkupValue = propTitle.PropInternalPara;
                tempFormula.Data["ID"] = $"{propTitle.PropId}";
                tempFormula.RowRange = propTitle.RowRange;
                tempFormula.IsPropFormula = true;
                singleEntity.Formulas.Add(tempFormula);
            }

            // The single Table range gives the BOM tables whose rows bound the sub-part reads
            // below.
            listConfigs = singleEntity.GetRangeConfigByFindName("Table");
            singleEntity.BomTableEntitys = singleEntity.GetEntityListFromCache<TableComponentInfo>(listConfigs);

            var tempListConfig = singleEntity.GetRangeConfigByFindName("PartInfo");
            // Selects configs tied to PartInfo whose IsFix is 0; ToList never returns null, so the
            // null check below only guards a count of zero.
            var partConfigDto = singleEntity.ConfigList.Where(p => p.RangeFullInfo.AssociateRange == "PartInfo" && p.RangeFullInfo.IsFix == 0).ToList();
            foreach (var tableEntity in singleEntity.BomTableEntitys)
            {
                // Sub-parts are read only within the table entity's RowRange, then cast to
                // SubPartInfoBase to fit PartInfos.
                tableEntity.PartInfos = FileEntity.GetEntityListFromCache<SubPartInfoEntity>(tempListConfig, tableEntity.RowRange).Cast<SubPartInfoBase>().ToList();
                foreach (var partInfo in tableEntity.PartInfos)
                {
                    if (partConfigDto != null && partConfigDto.Count > 0)
                    {
                        foreach (var configDto in partConfigDto)
                        {
                            //读取Range下所有列配置
                            singleEntity.CheckAttachRangeConfig(configDto, tempListConfig);
                            // Takes the first configurable entity found inside this sub-part's row
                            // range for the current config.
                            ConfigableEntity configableEntity = (FileEntity.GetEntityListFromCache<ConfigableEntity>(configDto, partInfo.RowRange).FirstOrDefault());
                            if (configableEntity != null)
                            {
                                // Keyed by range name; if two configs share a name, the first one
                                // stored wins and later ones are dropped.
                                if (!partInfo.DataConfigableRang.Keys.Contains(configDto.RangeFullInfo.Name))
                                    partInfo.DataConfigableRang.Add(configDto.RangeFullInfo.Name, configableEntity);
                            }
                        }
                    }
                }
            }

            // The untyped read is treated as a sequence of lists, flattened, and each element cast
            // to CADCommandInfo; a non-matching element makes Cast throw InvalidCastException.
            listConfigs = singleEntity.GetRangeConfigByFindName("CADProperty");
            if (listConfigs != null)
                singleEntity.CADPropertyInfos = singleEntity.GetEntityListFromCache(listConfigs).Cast<IList>().SelectMany(o => o.Cast<CADCommandInfo>()).ToList();

            listConfigs = singleEntity.GetRangeConfigByFindName("CADChildStatus");
            if (listConfigs != null)
                singleEntity.CADChildStatusInfos = singleEntity.GetEntityListFromCache(listConfigs).Cast<IList>().SelectMany(o => o.Cast<CADCommandInfo>()).ToList();

            listConfigs = singleEntity.GetRangeConfigByFindName("CADDimensions");
            if (listConfigs != null)
                singleEntity.CADDimensionsInfos = singleEntity.GetEntityListFromCache(listConfigs).Cast<IList>().SelectMany(o => o.Cast<CADCommandInfo>()).ToList();

            listConfigs = singleEntity.GetRangeConfigByFindName("CADFeature");
            if (listConfigs != null)
                singleEntity.CADFeatureInfos = singleEntity.GetEntityListFromCache(listConfigs).Cast<IList>().SelectMany(o => o.Cast<CADCommandInfo>()).ToList();

            // Title info is read typed, unlike the CAD command ranges above, so no flattening is
            // needed.
            listConfigs = singleEntity.GetRangeConfigByFindName("CADTitleInfo");
            if (listConfigs != null)
                singleEntity.CADTitleInfos = singleEntity.GetEntityListFromCache<CADTitleInfo>(listConfigs);

            // XyTableEntities is never null after this: a missing XYTable range yields an empty
            // list.
            listConfig = singleEntity.GetRangeConfigByFindName("XYTable");
            if (listConfig != null) singleEntity.XyTableEntities = singleEntity.GetEntityListFromCache<XYTableEntity>(listConfig);
            else singleEntity.XyTableEntities = new List<XYTableEntity>();


            return singleEntity;
        }

        /// <summary>
        /// 读取Excel表单名工作区数据
        /// </summary>
        public void ReadSheetInfo()
        {
            // Two independent GetDataInfo calls, so EBom and EBomM hold separate entity instances.
            EBom = GetDataInfo(FileTypeFlag.TopEbom);
            EBomM = GetDataInfo(FileTypeFlag.MainEBom);
        }

        public void ReadSheetInfoForMiddleSolution(int result)
        {
        }


        public void ReaderTest()
        {
            // Runs the same full read as ReadSheetInfo.
            ReadSheetInfo();
        }

        public void Serialize(string filename)
        {
            // Writes both snapshots, EBom and EBomM, since the whole holder is passed.
            ReaderHelper.Serialize(filename, this);
        }

        public EBomAllInfo Deserialize(string filename)
        {
            // Returns a new holder; the current instance's EBom and EBomM are not touched, so
            // callers must use the result.
            return ReaderHelper.Deserialize<EBomAllInfo>(filename);
        }
        #endregion [Methods.]
    }


}
