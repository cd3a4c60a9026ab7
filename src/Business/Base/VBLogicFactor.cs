namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// A condition of the generated code.
    /// </summary>
    public abstract class VBLogicFactor
    {
        public abstract string GenCode();
    }
}
