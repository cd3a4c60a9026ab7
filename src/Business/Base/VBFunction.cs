/*
 * Represents a Sub or Function of the generated class and writes it as VB. Statements go into
 * Body, a compound statement written four spaces in. Parameters print as ByVal declarations in the
 * order they were added. GenCallString gives the text of a call with the given arguments, and
 * GenCallStatement wraps a call with no arguments as a statement.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// A Sub or Function of the generated class.
    /// </summary>
    public class VBFunction : VBStatement
    {
        private readonly List<VBFunctionParam> _parameters = new List<VBFunctionParam>();

        public VBFunction(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public bool IsSub { get; set; }
        public bool IsPublic { get; set; }
        public bool IsOverride { get; set; }
        public DataType ReturnType { get; set; }
        public VBCompoundStatement Body { get; set; } = new VBCompoundStatement();

        public void AddStatement(VBStatement statement)
        {
            Body.AddStatement(statement);
        }

        public void AddParameter(VBFunctionParam param)
        {
            _parameters.Add(param);
        }

        public string GenCallString(params string[] args)
        {
            return Name + "(" + string.Join(", ", args) + ")";
        }

        public VBStatement GenCallStatement()
        {
            return new VBStatementConst(GenCallString());
        }

        protected internal override void GenStatement(StringBuilder code, string indent)
        {
            var kind = IsSub ? "Sub" : "Function";
            // Example: a public override Sub named Run gives Public Overrides Sub Run, followed by
            // its parameter list.
            code.Append(indent).Append(IsPublic ? "Public " : "Private ").Append(IsOverride ? "Overrides " : "").Append(kind).Append(" ").Append(Name);
            code.Append("(").Append(string.Join(", ", _parameters.Select(p => p.GenCode()))).Append(")");
            // A Sub, or a Function with no ReturnType, ends the header with no As clause.
            code.AppendLine(IsSub || ReturnType == null ? "" : " As " + ReturnType.Name);
            // Body is written through GenCode, so any annotation set on Body is written too.
            Body.GenCode(code, indent + "    ");
            // The closing keyword matches the opening one: End Sub or End Function.
            code.Append(indent).Append("End ").AppendLine(kind);
        }
    }
}
