namespace Jalnovik.EDS.ExcelAddIn.Core
{
    /// <summary>
    /// The kinds of add-in function a workbook is opened for.
    /// </summary>
    public enum CurrentAddInFunction
    {
        EBOMBrowse = 465
    }
}
