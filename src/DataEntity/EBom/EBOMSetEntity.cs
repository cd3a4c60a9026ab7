namespace Jalnovik.EDS.ExcelAddIn.DataEntity.EBom
{
    /// <summary>
    /// The EBOM settings of the Excel config file.
    /// </summary>
    public class EBOMSetEntity
    {
        public FileNamingSetEntity FileNaming { get; set; }

        /// <summary>
        /// "1" saves the sheet's raw data.
        /// </summary>
        public string SaveRawData { get; set; }

        public FileSaveSetEntity FileSave { get; set; }
        public RawDataSetEntity RawDataInfo { get; set; }
        public string DocumentStatusMark { get; set; }
    }

    /// <summary>
    /// How the generated files are named.
    /// </summary>
    public class FileNamingSetEntity
    {
        public string ExcelConfigFile { get; set; }
    }

    /// <summary>
    /// Where the files go: SaveLocation "1" or empty is FilePath, anything else the folder
    /// CustomSaveLoc/CustomSaveLocRG beside the workbook.
    /// </summary>
    public class FileSaveSetEntity
    {
        public string SaveLocation { get; set; }
        public string FilePath { get; set; }
        public string CustomSaveLoc { get; set; }
        public string CustomSaveLocRG { get; set; }
    }

    /// <summary>
    /// The save maps of the raw data's Title1 and Draws sections, each "StructName:Column=Field,...".
    /// </summary>
    public class RawDataSetEntity
    {
        public string Desc1SaveMap { get; set; }
        public DrawDescSetEntity DrawDesc { get; set; }
    }

    /// <summary>
    /// The save map of the raw data's Draws section.
    /// </summary>
    public class DrawDescSetEntity
    {
        public string DrawSaveMap { get; set; }
    }
}
