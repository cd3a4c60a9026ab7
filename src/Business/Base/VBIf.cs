/*
 * Writes a VB If block: the If header with its body, then each ElseIf in the order added, then the
 * optional Else, then End If. All branches sit at the If's own indent.
 */
using System.Collections.Generic;
using System.Text;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// If ... Then, its ElseIf branches, its Else and End If.
    /// </summary>
    public class VBIf : VBCompoundStatement
    {
        private readonly List<VBElseIf> _elseIfs = new List<VBElseIf>();

        public VBLogicFactor LogicExpression { get; set; }

        public VBElse Else { get; set; }

        public void AddElseIf(VBElseIf elseIf)
        {
            _elseIfs.Add(elseIf);
        }

        protected internal override void GenStatement(StringBuilder code, string indent)
        {
            // The If's own Statements form the Then branch.
            GenBlock(code, indent, "If " + LogicExpression.GenCode() + " Then");
            foreach (var elseIf in _elseIfs) elseIf.GenCode(code, indent);
            // When Else is null, no Else line is written.
            if (Else != null) Else.GenCode(code, indent);
            code.Append(indent).AppendLine("End If");
        }
    }
}
