namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// The variables that the generated run item always has.
    /// </summary>
    public static class SystemVariableList
    {
        public static VBVariable GetPartNumber()
        {
            return new VBVariable("PartNumber", new StringDataType());
        }

        public static VBVariable GetMatSuffix()
        {
            return new VBVariable("MatSuffix", new StringDataType());
        }
    }
}
