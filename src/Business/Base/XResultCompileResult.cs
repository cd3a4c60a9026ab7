namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Creates the write-back function of one row, which returns the BOM item it fills.
    /// </summary>
    public class XResultCompileResult<T> where T : EntityBase
    {
        public XResultCompileResult(string rangeName)
        {
            RangeName = rangeName;
        }

        public string RangeName { get; private set; }

        public VBVariable VBBomVariable { get; set; }

        public VBFunction CreatedFunction { get; private set; }

        public VBFunction CreateFunction(string name)
        {
            CreatedFunction = new VBFunction(name) { ReturnType = VBBomVariable.Type };
            return CreatedFunction;
        }
    }
}
