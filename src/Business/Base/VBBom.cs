/*
 * Builds the VB text of calls on the generated code's Bom variable; each method only returns a
 * string such as Bom.NewBomItem() and writes nothing itself.
 */
namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// The BOM of the generated run item, Bom.
    /// </summary>
    public class VBBom : VBVariable
    {
        public VBBom()
            : base("Bom", new ClassType("Bom"))
        {
        }

        public string NewBomItem()
        {
            return GetProperty("NewBomItem()");
        }

        public string AddBomItem()
        {
            // Passes the BomItem variable by its name, so the text is Bom.AddBomItem(BomItem).
            return GetProperty("AddBomItem(" + new VBBomItem().Name + ")");
        }

        public string SetStandard(string isStandard, string errorCode)
        {
            return GetProperty(string.Format("SetStandard({0}, {1})", isStandard, errorCode));
        }
    }
}
