/*
 * Writes an ElseIf header and its body; VBIf writes it at its own indent, so it lines up with the
 * If.
 */
using System.Text;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// An ElseIf branch of a VBIf.
    /// </summary>
    public class VBElseIf : VBCompoundStatement
    {
        public VBLogicFactor LogicExpression { get; set; }

        protected internal override void GenStatement(StringBuilder code, string indent)
        {
            // LogicExpression must be set before generation, because its GenCode is called here.
            GenBlock(code, indent, "ElseIf " + LogicExpression.GenCode() + " Then");
        }
    }
}
