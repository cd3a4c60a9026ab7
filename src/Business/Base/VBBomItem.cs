/*
 * Builds call texts on the generated BomItem variable; the arguments are inserted as given, so
 * callers pass VB expressions with any string literals already quoted.
 */
namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// The BOM item that the generated code fills, BomItem.
    /// </summary>
    public class VBBomItem : VBVariable
    {
        public VBBomItem()
            : base("BomItem", new ClassType("BomItem"))
        {
        }

        public string AddItem(string key, string value)
        {
            // Example: a quoted key Name and a value x give BomItem.AddItem("Name", x).
            return GetProperty(string.Format("AddItem({0}, {1})", key, value));
        }

        public string SetStandard(string isStandard, string columnName, string errorCode)
        {
            return GetProperty(string.Format("SetStandard({0}, {1}, {2})", isStandard, columnName, errorCode));
        }
    }
}
