using Jalnovik.EGI.PlatformService.Contract.Dto;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.BLL;
using Jalnovik.EDS.ExcelAddIn.Core.Global;

namespace Jalnovik.EDS.ExcelAddIn.Business.EBOM
{
    /// <summary>
    /// Collects drawing references for EBOM sheets; the behaviour comes from CollectRefInfo.
    /// </summary>
    public class EBomCollectRefInfo : CollectRefInfo
    {
        #region CAReader
        const string _DRAWING = "Drawing";

        public EBomCollectRefInfo()
        { }

        /// <summary>
        /// Passes the editor to the base class.
        /// </summary>
        public EBomCollectRefInfo(EditorInterface editor)
            : base(editor)
        { }



        #endregion
    }
}
