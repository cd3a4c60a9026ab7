/*
 * An EBom editor that plugs in the EBom reference collector and compile manager, passing itself to
 * both.
 */
using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.Business.EBOM
{
    public class EBOMDbDataSaver : EditorInterface
    {
        public EBOMDbDataSaver()
        {
            this.CollectRefInfo = new EBomCollectRefInfo(this);
            this.CompileManager = new EBomCompileManager(this);
        }
    }
}
