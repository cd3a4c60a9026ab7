using System.Text;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// A statement of the generated code, with the comment written above it.
    /// </summary>
    public abstract class VBStatement
    {
        public VBStatementAnnotation Annotation { get; set; }

        public void GenCode(StringBuilder code, string indent)
        {
            if (Annotation != null) Annotation.GenStatement(code, indent);
            GenStatement(code, indent);
        }

        protected internal abstract void GenStatement(StringBuilder code, string indent);
    }
}
