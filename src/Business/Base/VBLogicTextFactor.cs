namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// A condition given as its text.
    /// </summary>
    public class VBLogicTextFactor : VBLogicFactor
    {
        private readonly string _text;

        public VBLogicTextFactor(string text)
        {
            _text = text;
        }

        public override string GenCode()
        {
            return _text;
        }
    }
}
