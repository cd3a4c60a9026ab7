/*
 * Wraps a variable of the generated code as a function parameter.
 */
namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// A parameter of a generated function.
    /// </summary>
    public class VBFunctionParam
    {
        public VBFunctionParam(VBVariable variableObj)
        {
            VariableObj = variableObj;
        }

        public VBVariable VariableObj { get; private set; }

        public string GenCode()
        {
            // Parameters are always ByVal; for example PartNumber with StringDataType gives ByVal
            // PartNumber As String.
            return string.Format("ByVal {0} As {1}", VariableObj.Name, VariableObj.Type.Name);
        }
    }
}
