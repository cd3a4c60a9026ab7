using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.DataEntity.EBom;
using Jalnovik.EGI.PlatformService.Contract.Dto;
using Newtonsoft.Json;
using Velririx.EDS.EPD.File.Data;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// The entities of one workbook: the range configurations and their entities, read once and
    /// kept in FileData's cache.
    /// </summary>
    public class FileEntity
    {
        public List<EpdRangeInfoDto> ConfigList { get; set; }

        /// <summary>
        /// Lists of other modules' sheets; the EBOM reader leaves them null.
        /// </summary>
        public List<EntityBase> UserDefineParams { get; set; }
        public List<EntityBase> ProcessBodys { get; set; }
        public List<EntityBase> DrawingBomAndParts { get; set; }
        public List<EntityBase> Out_PropertyBases { get; set; }
        public List<EntityBase> FilterParams { get; set; }
        public EntityBase LevelInfo { get; set; }
        public EntityBase NomInfo { get; set; }

        /// <summary>
        /// The PartInfo range's entities, the same objects as the components' PartInfos.
        /// </summary>
        [JsonIgnore]
        public List<SubPartInfoEntity> BomSubPartInfos
        {
            get { return GetEntityListFromCache<SubPartInfoEntity>(GetRangeConfigByFindName("PartInfo")); }
        }

        [JsonIgnore]
        public string FilterDllContext
        {
            get { return FileData.Instance.FilterDll; }
        }

        /// <summary>
        /// The entities of the Upload ranges, in the config's order.
        /// </summary>
        [JsonIgnore]
        public List<EntityBase> UploadDataList
        {
            get { return GetEntityListFromCache<EntityBase>(GetRangeConfigListByFindName("Upload")); }
        }

        /// <summary>
        /// The first range of that FindName as a one-item list, or null when there is none.
        /// </summary>
        public List<EpdRangeInfoDto> GetRangeConfigByFindName(string findName)
        {
            var config = GetRangeConfigListByFindName(findName).FirstOrDefault();
            return config == null ? null : new List<EpdRangeInfoDto> { config };
        }

        public List<EpdRangeInfoDto> GetRangeConfigListByFindName(string findName)
        {
            return ConfigList.Where(c => c.RangeFullInfo.FindName == findName).ToList();
        }

        public List<T> GetEntityListFromCache<T>(List<EpdRangeInfoDto> configs)
        {
            return configs == null ? new List<T>() : configs.SelectMany(GetEntityListFromCache<T>).ToList();
        }

        public List<T> GetEntityListFromCache<T>(EpdRangeInfoDto config)
        {
            return FileData.Instance.GetEntityList(config).Cast<T>().ToList();
        }

        /// <summary>
        /// One list of entities per range.
        /// </summary>
        public List<IList> GetEntityListFromCache(List<EpdRangeInfoDto> configs)
        {
            return configs.Select(FileData.Instance.GetEntityList).ToList();
        }

        /// <summary>
        /// The entities of the ranges whose first row lies within rows (X first, Y last).
        /// </summary>
        public static List<T> GetEntityListFromCache<T>(List<EpdRangeInfoDto> configs, Point rows) where T : EntityBase
        {
            return configs == null ? new List<T>() : configs.SelectMany(c => GetEntityListFromCache<T>(c, rows)).ToList();
        }

        public static List<T> GetEntityListFromCache<T>(EpdRangeInfoDto config, Point rows) where T : EntityBase
        {
            return FileData.Instance.GetEntityList(config).Cast<T>().Where(e => e.RowRange.X >= rows.X && e.RowRange.X <= rows.Y).ToList();
        }

        /// <summary>
        /// An attached range without a sheet of its own takes the sheet and rows of the PartInfo
        /// range.
        /// </summary>
        public void CheckAttachRangeConfig(EpdRangeInfoDto attached, List<EpdRangeInfoDto> partInfoConfigs)
        {
            var partInfo = partInfoConfigs == null ? null : partInfoConfigs.FirstOrDefault();
            var info = attached.RangeFullInfo;
            if (partInfo == null || !string.IsNullOrEmpty(info.SheetName)) return;
            info.SheetName = partInfo.RangeFullInfo.SheetName;
            info.FirstRow = partInfo.RangeFullInfo.FirstRow;
            info.LastRow = partInfo.RangeFullInfo.LastRow;
        }
    }
}
