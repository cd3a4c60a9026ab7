using System.Text;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// A statement given as its text; an empty text writes nothing.
    /// </summary>
    public class VBStatementConst : VBStatement
    {
        public VBStatementConst()
        {
        }

        public VBStatementConst(string constStmt)
        {
            ConstStmt = constStmt;
        }

        public string ConstStmt { get; set; }

        protected internal override void GenStatement(StringBuilder code, string indent)
        {
            if (!string.IsNullOrEmpty(ConstStmt)) code.Append(indent).AppendLine(ConstStmt);
        }
    }
}
