using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EDS.ExcelAddIn.DataEntity.EBom;
using Jalnovik.EGI.PlatformService.Contract.Dto;
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;

namespace Velririx.EDS.EPD.File.Data
{
    /// <summary>
    /// The Excel config file loaded for one workbook, and the entities read from its ranges.
    /// </summary>
    public class FileData
    {
        public static FileData Instance { get; private set; }

        /// <summary>
        /// Loads the config file for the workbook and makes it the current instance.
        /// </summary>
        public static FileData Load(string configFile, Workbook workbook)
        {
            var data = ReaderHelper.Deserialize<FileData>(configFile);
            data.Workbook = workbook;
            data.RangeConfigInfoCollections = data.Ranges.ToDictionary(r => r.RangeFullInfo.Name);
            Instance = data;
            return data;
        }

        public string PCNo { get; set; }
        public FileTypeFlag FileType { get; set; }
        public int? KindType { get; set; }
        public bool IsBlock { get; set; }
        public List<string> DbProperties { get; set; } = new List<string>();
        public string FilterDll { get; set; }
        public EBOMSetEntity Setting { get; set; }
        public List<EpdRangeInfoDto> Ranges { get; set; } = new List<EpdRangeInfoDto>();

        [JsonIgnore]
        public Workbook Workbook { get; private set; }

        /// <summary>
        /// The range configurations by range name.
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, EpdRangeInfoDto> RangeConfigInfoCollections { get; private set; }

        /// <summary>
        /// The entity lists read so far, by range name.
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, object> CacheReadedData { get; } = new Dictionary<string, object>();

        /// <summary>
        /// The range's entities: read from the workbook on the first call, through the range's
        /// reader class, else DataReaderBase of its entity type.
        /// </summary>
        public IList GetEntityList(EpdRangeInfoDto config)
        {
            object list;
            if (!CacheReadedData.TryGetValue(config.RangeFullInfo.Name, out list))
            {
                var readerType = string.IsNullOrEmpty(config.RangeFullInfo.ReaderClass)
                    ? typeof(DataReaderBase<>).MakeGenericType(FindType(config.RangeFullInfo.EntityType))
                    : FindType(config.RangeFullInfo.ReaderClass);
                var reader = Activator.CreateInstance(readerType, config);
                list = readerType.GetMethod("Read").Invoke(reader, null);
                CacheReadedData[config.RangeFullInfo.Name] = list;
            }
            return (IList)list;
        }

        private static Type FindType(string name)
        {
            return typeof(FileData).Assembly.GetTypes().First(t => t.Name == name);
        }
    }
}
