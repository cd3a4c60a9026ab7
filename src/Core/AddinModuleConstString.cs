namespace Jalnovik.EDS.ExcelAddIn.Core
{
    /// <summary>
    /// Keys of the add-in's shared variables.
    /// </summary>
    public static class AddinModuleConstString
    {
        /// <summary>
        /// The files a command wrote, for packing.
        /// </summary>
        public const string CreateGenFiles = "CreateGenFiles";
    }
}
