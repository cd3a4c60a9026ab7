namespace Jalnovik.EDS.ExcelAddIn.Commons
{
    /// <summary>
    /// Helpers shared by the add-in's modules.
    /// </summary>
    public static class CommonHelper
    {
        /// <summary>
        /// A part number: the drawing number, the number and the material suffix, joined.
        /// </summary>
        public static string GeneratePartNo(string drawingNo, string partNo, string matSuffix)
        {
            return string.Concat(drawingNo, partNo, matSuffix);
        }
    }
}
