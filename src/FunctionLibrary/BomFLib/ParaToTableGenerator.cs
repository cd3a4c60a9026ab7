using System;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.Core;
using Velririx.EDS.Services.PlatformClient;

namespace Jalnovik.EDS.ExcelAddIn.FunctionLibrary.BomFLib
{
    /// <summary>
    /// Fills sub-parts from the platform's standard parts.
    /// </summary>
    public static class ParaToTableGenerator
    {
        /// <summary>
        /// Sets each sub-part's PartInfo to its standard part on the server; a part the server
        /// lacks throws unless told to continue.
        /// </summary>
        public static void GetStandardPartFromSeverWithoutMaterialF(FileEntity entity, IAddIn addin, bool continueWhenPartNoNotExsit)
        {
            var service = DBServiceClient.Instance.EGIPlatformService;
            foreach (var part in entity.BomSubPartInfos)
            {
                part.PartInfo = service.GetStandardPart(part.PartNumber);
                if (part.PartInfo == null && !continueWhenPartNoNotExsit)
                {
                    throw new Exception(string.Format("The platform has no standard part {0}.", part.PartNumber));
                }
            }
        }
    }
}
