namespace Jalnovik.EDS.ExcelAddIn.Core
{
    /// <summary>
    /// The add-in that the host program loaded.
    /// </summary>
    public interface IAddIn
    {
    }
}
