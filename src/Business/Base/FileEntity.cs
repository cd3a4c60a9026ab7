using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalnovik.EGI.PlatformService.Contract.Dto;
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
