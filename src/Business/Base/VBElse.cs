using System.Text;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// The Else branch of a VBIf.
    /// </summary>
    public class VBElse : VBCompoundStatement
    {
        protected internal override void GenStatement(StringBuilder code, string indent)
        {
            GenBlock(code, indent, "Else");
        }
    }
}
