/*
 * Writes a Return line whose value is given as VB text.
 */
using System.Text;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Return value.
    /// </summary>
    public class VBReturnStatement : VBStatement
    {
        private readonly string _value;

        public VBReturnStatement(string value)
        {
            _value = value;
        }

        protected internal override void GenStatement(StringBuilder code, string indent)
        {
            // The value is written as it stands, so a string result must already be quoted, for
            // example with VBCodeGenMisc.StringLiteral.
            code.Append(indent).Append("Return ").AppendLine(_value);
        }
    }
}
