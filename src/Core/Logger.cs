namespace Jalnovik.EDS.ExcelAddIn.Core
{
    /// <summary>
    /// The add-in's log; the EBOM module only closes it after an upload.
    /// </summary>
    public class Logger
    {
        public static Logger Instance { get; } = new Logger();

        /// <summary>
        /// The EBOM module writes no entries, so there is nothing to flush.
        /// </summary>
        public void Close()
        {
        }
    }
}
