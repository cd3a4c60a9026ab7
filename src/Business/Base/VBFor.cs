/*
 * Writes a counted VB For loop whose variable and bounds are given as VB text.
 */
using System.Text;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// For variable = start To end ... Next.
    /// </summary>
    public class VBFor : VBCompoundStatement
    {
        public string LoopVariable { get; set; }

        public string LoopStartValue { get; set; }

        public string LoopEndValue { get; set; }

        /// <summary>
        /// A loop over i from 0.
        /// </summary>
        public static VBFor GetFor_i_0()
        {
            // LoopEndValue is left null, so the caller sets it; with null, string.Format writes
            // the header with nothing after To.
            return new VBFor { LoopVariable = "i", LoopStartValue = "0" };
        }

        protected internal override void GenStatement(StringBuilder code, string indent)
        {
            GenBlock(code, indent, string.Format("For {0} As Integer = {1} To {2}", LoopVariable, LoopStartValue, LoopEndValue));
            // Next goes at the loop's own indent, after the body written one level in.
            code.Append(indent).AppendLine("Next");
        }
    }
}
