namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// The kinds of BOM property value.
    /// </summary>
    public enum PropDataType
    {
        Remark
    }
}
