/*
 * Collects imports, member variables and functions, then renders them as VB source in GenCode. A
 * full class gets Imports lines, a Namespace line, a Class header with Inherits, its members
 * indented eight spaces, and the closing lines. A block gets only the members, with no indent.
 * Functions are written after all variables, each after a blank line, in the order they were
 * added.
 */
using System.Collections.Generic;
using System.Text;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// The generated class: its imports, namespace, base class, member variables and functions;
    /// a block is its members alone.
    /// </summary>
    public class VBClass
    {
        private readonly List<string> _usings = new List<string>();
        private readonly List<VBFunction> _functions = new List<VBFunction>();

        public string Name { get; set; }
        public string Namespace { get; set; }
        public string BaseClass { get; set; }
        public bool IsBlock { get; set; }
        public bool IsPublic { get; set; }
        public List<VBVariable> Variables { get; set; } = new List<VBVariable>();

        public void AddUsing(string name)
        {
            _usings.Add(name);
        }

        public void AddFucntion(VBFunction function)
        {
            _functions.Add(function);
        }

        public string GenCode()
        {
            var code = new StringBuilder();
            // Members sit eight spaces in, inside both Namespace and Class, while a block's
            // members have no indent.
            var indent = IsBlock ? "" : "        ";
            if (!IsBlock)
            {
                foreach (var name in _usings) code.Append("Imports ").AppendLine(name);
                code.AppendLine().Append("Namespace ").AppendLine(Namespace);
                code.Append(IsPublic ? "    Public Class " : "    Class ").AppendLine(Name);
                // The blank line after Inherits separates the header from the first member.
                code.Append("        Inherits ").AppendLine(BaseClass).AppendLine();
            }
            foreach (var variable in Variables)
            {
                code.Append(indent).AppendFormat("Public {0} As {1}", variable.Name, variable.Type.Name);
                // InitialValue is written as it stands, so it must already be VB text, for example
                // a quoted literal.
                code.AppendLine(variable.InitialValue == null ? "" : " = " + variable.InitialValue);
            }
            foreach (var function in _functions)
            {
                code.AppendLine();
                function.GenCode(code, indent);
            }
            if (!IsBlock) code.AppendLine("    End Class").AppendLine("End Namespace");
            return code.ToString();
        }
    }
}
