namespace Jalnovik.EDS.ExcelAddIn.Core.Models
{
    /// <summary>
    /// How a drawing's part numbers are given: standard, or not standard.
    /// </summary>
    public enum PartNumberType
    {
        STD,
        NON
    }
}
