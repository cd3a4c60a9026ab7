/*
 * Bundles what one command needs about a workbook: settable references to its collector, compile
 * manager, generator, add-in info and document. The other properties read through to the FileData
 * singleton on each access. RangeConfigInfo, CollectRanges and GetDbPropertyList build new objects
 * on every call, so adding to or removing from what they return does not reach FileData.
 * CacheReadedData hands back FileData's own dictionary, so changes to it are shared.
 */
using System.Collections.Generic;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.Core;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EDS.ExcelAddIn.Core.Data;
using Jalnovik.EDS.ExcelAddIn.PublicDataEntities;
using Jalnovik.EGI.PlatformService.Contract.Dto;
using Microsoft.Office.Interop.Excel;
using Velririx.EDS.EPD.File.Data;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// One command on one workbook: its reference collector, its compile manager, the entity read
    /// from the workbook, and the loaded config file's ranges, settings and cache.
    /// </summary>
    public class EditorInterface
    {
        public CollectRefInfo CollectRefInfo { get; set; }
        public CompilerMangaerBase CompileManager { get; set; }
        public object EntGenerator { get; set; }
        public IAddInInfo Info { get; set; }
        public Workbook Document { get; set; }
        public int? KindType { get; set; }
        public FileTypeFlag FileType { get; set; }

        public CollectRanges CollectRanges
        {
            get { return new CollectRanges { SetEntity = FileData.Instance.Setting }; }
        }

        public List<EpdRangeInfoDto> RangeConfigInfo
        {
            // Returns a new list in the dictionary's value order, but the entries are the shared
            // config objects, so editing their fields changes FileData's configs.
            get { return FileData.Instance.RangeConfigInfoCollections.Values.ToList(); }
        }

        public Dictionary<string, object> CacheReadedData
        {
            get { return FileData.Instance.CacheReadedData; }
        }

        public string PCNo
        {
            get { return FileData.Instance.PCNo; }
        }

        public List<DBPropertyInfo> GetDbPropertyList()
        {
            return FileData.Instance.DbProperties.Select(n => new DBPropertyInfo { Name = n }).ToList();
        }
    }
}
