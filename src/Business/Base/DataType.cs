namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// A VB type, by the name that VB code gives it.
    /// </summary>
    public class DataType
    {
        public DataType(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
