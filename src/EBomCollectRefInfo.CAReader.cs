/*
 * Declares part of a reference-info collector that derives from CollectRefInfo, holding a
 * "Drawing" constant and a parameterless constructor.
 */
using Jalnovik.EGI.PlatformService.Contract.Dto;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.BLL;
using Jalnovik.EDS.ExcelAddIn.Core.Global;

namespace Jalnovik.EDS.ExcelAddIn.Business.EBOM
{
    public partial class EBomCollectRefInfo : CollectRefInfo
    {
        #region CAReader
        const string _DRAWING = "Drawing";

        public EBomCollectRefInfo()
        { }




        #endregion
    }
}
