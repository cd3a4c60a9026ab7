using System.Collections.Generic;
using System.Linq;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base.CompileBase
{
    /// <summary>
    /// The variables of the generated class.
    /// </summary>
    public class VariableList : List<VBVariable>
    {
        public bool Contains(string name)
        {
            return this.Any(v => v.Name == name);
        }
    }
}
