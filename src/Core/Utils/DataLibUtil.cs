using System.Collections.Generic;
using System.IO;
using Jalnovik.EDS.ExcelAddIn.DataEntity.EBom;
using Microsoft.Office.Interop.Excel;

namespace Jalnovik.EDS.ExcelAddIn.Core.Utils
{
    /// <summary>
    /// Reads the file settings: names, paths and the raw data's save maps.
    /// </summary>
    public static class DataLibUtil
    {
        /// <summary>
        /// The workbook's name without extension; caption is the raw data file's name.
        /// </summary>
        public static string GetSaveFileName(FileNamingSetEntity naming, IAddInInfo info, Workbook document, out string caption)
        {
            var name = Path.GetFileNameWithoutExtension(document.Name);
            caption = name + ".rawdata.txt";
            return name;
        }

        public static string GetFilePath(FileSaveSetEntity fileSave, IAddInInfo info)
        {
            return fileSave.FilePath;
        }

        /// <summary>
        /// "EBomTitle:DocumentNo=DocNo" gives EBomTitle.
        /// </summary>
        public static string GetStructName(string saveMap)
        {
            return saveMap.Split(':')[0];
        }

        /// <summary>
        /// "EBomTitle:DocumentNo=DocNo,Revision=Rev" gives the columns and the names they are saved under.
        /// </summary>
        public static Dictionary<string, string> GetTitle1SaveMap(string saveMap)
        {
            return SerializationHelper.ParseParaTo(saveMap.Substring(saveMap.IndexOf(':') + 1), ",", "=");
        }

        public static Dictionary<string, string> GetDrawDataSaveMap(string saveMap)
        {
            return GetTitle1SaveMap(saveMap);
        }
    }
}
