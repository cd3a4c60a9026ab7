namespace Jalnovik.EDS.ExcelAddIn.PublicDataEntities
{
    /// <summary>
    /// A property that the database keeps for a part.
    /// </summary>
    public class DBPropertyInfo
    {
        public string Name { get; set; }
    }
}
