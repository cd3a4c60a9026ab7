/*
 * Writes VB comment lines, one for each text, each starting with an apostrophe at the current
 * indent.
 */
using System.Linq;
using System.Text;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Comment lines.
    /// </summary>
    public class VBStatementAnnotation : VBStatement
    {
        private readonly string[] _lines;

        public VBStatementAnnotation(string annotation, string[] more = null)
        {
            // The first line is always present and further lines follow it; a null array adds
            // none.
            _lines = new[] { annotation }.Concat(more ?? new string[0]).ToArray();
        }

        protected internal override void GenStatement(StringBuilder code, string indent)
        {
            // Example: two lines at an indent of four spaces give two lines, each made of four
            // spaces, an apostrophe, a space and the text.
            foreach (var line in _lines) code.Append(indent).Append("' ").AppendLine(line);
        }
    }
}
