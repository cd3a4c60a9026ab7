using System;
using Jalnovik.EDS.ExcelAddIn.Business.Base.CompileBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Turns a cell's text into the value that the write-back function assigns: V:name is that
    /// variable, anything else a string.
    /// </summary>
    public class TableOfPartInfoComputeResultParser
    {
        public string RangeName { get; set; }

        public string Parse(string text, VariableList variables)
        {
            if (!text.StartsWith("V:")) return VBCodeGenMisc.StringLiteral(text);
            var name = text.Substring(2);
            if (!variables.Contains(name))
            {
                throw new Exception(string.Format("Range {0}: '{1}' is not a variable.", RangeName, name));
            }
            return name;
        }
    }
}
