/*
 * Names VB's String type for variables and parameters of the generated code.
 */
namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// VB's String.
    /// </summary>
    public class StringDataType : DataType
    {
        public StringDataType()
            : base("String")
        {
        }
    }
}
