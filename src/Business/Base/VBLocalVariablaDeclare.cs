using System.Text;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Dim name As type, with its initial value when it has one.
    /// </summary>
    public class VBLocalVariablaDeclare : VBStatement
    {
        public VBVariable Data { get; set; }

        public string InitialValue { get; set; }

        protected internal override void GenStatement(StringBuilder code, string indent)
        {
            code.Append(indent).Append("Dim ").Append(Data.Name).Append(" As ").Append(Data.Type.Name);
            code.AppendLine(InitialValue == null ? "" : " = " + InitialValue);
        }
    }
}
