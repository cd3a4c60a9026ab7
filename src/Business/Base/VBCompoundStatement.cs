/*
 * Holds an ordered list of child statements and writes them one after another at the same indent.
 * The If, Else, ElseIf and For subclasses use GenBlock to write their header and indent the body
 * four spaces. The plain class writes its children with no header.
 */
using System.Collections.Generic;
using System.Text;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// A block of statements.
    /// </summary>
    public class VBCompoundStatement : VBStatement
    {
        public List<VBStatement> Statements { get; } = new List<VBStatement>();

        public void AddStatement(VBStatement statement)
        {
            Statements.Add(statement);
        }

        protected internal override void GenStatement(StringBuilder code, string indent)
        {
            GenBody(code, indent);
        }

        protected void GenBody(StringBuilder code, string indent)
        {
            foreach (var statement in Statements) statement.GenCode(code, indent);
        }

        /// <summary>
        /// A header line, then the block one level in.
        /// </summary>
        protected void GenBlock(StringBuilder code, string indent, string header)
        {
            code.Append(indent).AppendLine(header);
            // Each nested block adds four more spaces, so the depth of the statement tree sets the
            // indent.
            GenBody(code, indent + "    ");
        }
    }
}
