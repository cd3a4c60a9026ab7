using System.Collections.Generic;
using Jalnovik.EDS.ExcelAddIn.Business.EBOM;
using Jalnovik.EDS.ExcelAddIn.Core;
using Jalnovik.EDS.ExcelAddIn.Core.Global;
using Jalnovik.EGI.PlatformService.Contract;
using Jalnovik.EGI.PlatformService.Contract.Dto;
using Microsoft.Office.Interop.Excel;
using Velririx.EDS.EPD.File.Data;
using Velririx.EDS.Services.PlatformClient;

namespace Jalnovik.EDS.ExcelAddIn
{
    /// <summary>
    /// The add-in as the host program loads it: who signed in, the variables its commands share,
    /// and the EBOM commands.
    /// </summary>
    public class AddinModule : IAddIn, IAddInInfo
    {
        /// <summary>
        /// Takes the user and part number that sign-in hands over.
        /// </summary>
        public AddinModule(RoleEnvironment roleEnvironment)
        {
            CurrentInstance = this;
            CurrentRoleEnvironment = roleEnvironment;
        }

        public static AddinModule CurrentInstance { get; private set; }

        public static RoleEnvironment CurrentRoleEnvironment { get; private set; }

        public Dictionary<string, object> SharedVariables { get; } = new Dictionary<string, object>();

        public IAddIn Addin
        {
            get { return this; }
        }

        public IPlatformService DbProvider
        {
            get { return DBServiceClient.Instance.EGIPlatformService; }
        }

        public DocumentInfoDto CurrentDocumentInfo { get; set; }

        /// <summary>
        /// The EBOM save command on the open workbook, with its Excel config file.
        /// </summary>
        public EBOMDbDataSaver SaveEBom(Workbook workbook, string configFile)
        {
            var saver = CreateSaver(workbook, configFile);
            saver.CompileManager.Save();
            return saver;
        }

        /// <summary>
        /// The part database update command on the open workbook, with its Excel config file.
        /// </summary>
        public EBOMDbDataSaver UpdatePartDb(Workbook workbook, string configFile)
        {
            var saver = CreateSaver(workbook, configFile);
            saver.CompileManager.UpdatePartDb();
            return saver;
        }

        private EBOMDbDataSaver CreateSaver(Workbook workbook, string configFile)
        {
            var data = FileData.Load(configFile, workbook);
            return new EBOMDbDataSaver { Info = this, Document = workbook, KindType = data.KindType, FileType = data.FileType };
        }
    }
}
