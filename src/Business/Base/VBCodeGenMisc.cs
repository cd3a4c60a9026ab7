namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Pieces of VB text.
    /// </summary>
    public static class VBCodeGenMisc
    {
        public static string Assigment(string left, string right)
        {
            return left + " = " + right;
        }

        public static string Equal(string left, string right)
        {
            return left + " = " + right;
        }

        /// <summary>
        /// The text as a VB string literal; null gives "".
        /// </summary>
        public static string StringLiteral(string text)
        {
            return "\"" + (text ?? "").Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Sets a BOM item's value; a missing value sets Nothing.
        /// </summary>
        public static string GetSetBomItemValueText(string target, string value)
        {
            return Assigment(target, value ?? "Nothing");
        }
    }
}
