using Jalnovik.EDS.ExcelAddIn.Core.Const;

namespace Jalnovik.EDS.ExcelAddIn.Core
{
    /// <summary>
    /// The file types whose generated class derives from a run item other than EBomRunItem.
    /// </summary>
    public static class TargetFileType
    {
        public const FileTypeFlag E_BOM = FileTypeFlag.TopEbom;
        public const FileTypeFlag E_BOM_FILTER = FileTypeFlag.SubTopEbom;
        public const FileTypeFlag E_BOM_PART_LIST = FileTypeFlag.PartEbom;
    }
}
