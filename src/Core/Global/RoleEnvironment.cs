namespace Jalnovik.EDS.ExcelAddIn.Core.Global
{
    /// <summary>
    /// Who signed in, and the part number they work on.
    /// </summary>
    public class RoleEnvironment
    {
        public string UserName { get; set; }

        public string PartNumber { get; set; }
    }
}
