namespace Jalnovik.EDS.ExcelAddIn.Core.Data
{
    /// <summary>
    /// The ranges' settings for a command.
    /// </summary>
    public class CollectRanges
    {
        public object SetEntity { get; set; }
    }
}
