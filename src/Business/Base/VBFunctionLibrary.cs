namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Calls of the run-time function library.
    /// </summary>
    public static class VBFunctionLibrary
    {
        /// <summary>
        /// The BOM value as a string of the given property type; a missing value gives "".
        /// </summary>
        public static string BomValueToString(string value, PropDataType dataType)
        {
            return string.Format("BomValueToString({0}, PropDataType.{1})", value ?? VBCodeGenMisc.StringLiteral(""), dataType);
        }
    }
}
