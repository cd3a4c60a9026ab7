namespace Jalnovik.EDS.ExcelAddIn.Core
{
    /// <summary>
    /// The codes with which the generated code marks a BOM non-standard.
    /// </summary>
    public static class BomBaseNonStandardCodeConst
    {
        public const string UNSTANDARD_PARTNO_NOMATCH = "NonStandardCode.UNSTANDARD_PARTNO_NOMATCH";
    }
}
