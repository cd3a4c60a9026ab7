namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// A variable holding a Dictionary(Of String, String).
    /// </summary>
    public class VBDictionaryVariable : VBVariable
    {
        public VBDictionaryVariable()
            : base(null, new ClassType("Dictionary(Of String, String)"))
        {
        }
    }
}
