/*
 * Handles the EBom save and upload steps. When raw-data saving is on, the title and drawing data
 * are written to a file, then the generated class is compiled to disk and, in EBOM browse mode,
 * the produced files are recorded for packaging. The filter DLL context is chosen by editor kind.
 * Uploading imports a BOM snapshot to the database, with an extra standard-part lookup and a
 * second import when the part number type is NON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.DataEntity;
using Jalnovik.EGI.PlatformService.Contract.Dto;
using Jalnovik.EDS.ExcelAddIn.DataEntity.EBom;
using Jalnovik.EDS.ExcelAddIn.Core;
using Jalnovik.EDS.ExcelAddIn.Core.Models;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using System.IO;
using Jalnovik.EDS.ExcelAddIn.Core.Utils;
using Jalnovik.EDS.ExcelAddIn.FunctionLibrary.BomFLib;

namespace Jalnovik.EDS.ExcelAddIn.Business.EBOM
{
    public partial class EBomCompileManager : CompilerMangaerBase
    {
        public EBomCompileManager(EditorInterface editorInterface)
            : base(editorInterface)
        {
        }

        /// <summary>
        /// saveDir starts as "." and changes only in the raw-data branch with a custom location.
        /// The compile call below always uses saveDir, so without raw-data saving the output goes
        /// to ".".
        /// </summary>
        protected override void SaveEntToFile(object excelData)
        {
            var eBomSett = (EBOMSetEntity)this.EditorInterface.CollectRanges.SetEntity;

            string caption;

            var saveFileName = DataLibUtil.GetSaveFileName(eBomSett.FileNaming, this.EditorInterface.Info, this.EditorInterface.Document, out caption);

            string saveDir = ".";

            var saveRawData = false;

            // Only the exact string "1" turns raw-data saving on.
            if (eBomSett.SaveRawData == "1") saveRawData = true;

            if (saveRawData)
            {
                string fileFullPath
                    = null;
                // An empty or "1" save location uses the configured file path; any other value, or
                // a null FileSave, goes to the custom directory branch (the workbook's folder when
                // no custom location is set).
                if (eBomSett.FileSave != null &&
                    (eBomSett.FileSave.SaveLocation == "1" || string.IsNullOrWhiteSpace(eBomSett.FileSave.SaveLocation)))
                {
                    fileFullPath = DataLibUtil.GetFilePath(eBomSett.FileSave, EditorInterface.Info);
                }
                else
                {
                    saveDir =
                        GetSaveDir(eBomSett.FileSave?.CustomSaveLoc,
                                    eBomSett.FileSave?.CustomSaveLocRG,
                                    this.EditorInterface.Document);
                    // caption is the file name produced by GetSaveFileName above. The title
                    // section and the drawing section that follow are both saved to this same
                    // path, with Title and DataTableComponentInfoBase as their entity types.
                    fileFullPath = saveDir + "\\" + caption;
                }

                //Title1
                //1.1 获取Title1的map, rgMap
                var rgMapTitle1 = DataLibUtil.GetTitle1SaveMap(eBomSett.RawDataInfo.Desc1SaveMap);
                //1.2 保存
                SaveEntToFile(
                    excelData,
                    DataLibUtil.GetStructName(eBomSett.RawDataInfo.Desc1SaveMap),
                    fileFullPath,
                    this.EditorInterface.Info,
                    this.EditorInterface.Document,
                    AddinModule.CurrentRoleEnvironment.PartNumber,
                    AddinModule.CurrentRoleEnvironment.UserName,
                    "Title1",
                    rgMapTitle1,
                    typeof(Title),
                    eBomSett.DocumentStatusMark);

                //Draws
                //2.1 获取Draws1的map, rgMap
                var rgMapDrawData = DataLibUtil.GetDrawDataSaveMap(eBomSett.RawDataInfo.DrawDesc.DrawSaveMap);
                //2.2 保存
                this.SaveEntToFile(
                    excelData,
                    DataLibUtil.GetStructName(eBomSett.RawDataInfo.DrawDesc.DrawSaveMap),
                    fileFullPath,
                    this.EditorInterface.Info,
                    this.EditorInterface.Document,
                    AddinModule.CurrentRoleEnvironment.PartNumber,
                    AddinModule.CurrentRoleEnvironment.UserName,
                    "Draws",
                    rgMapDrawData,
                    typeof(DataTableComponentInfoBase),
                    eBomSett.DocumentStatusMark);
            }

            // CallResult holds the compile outcome, and its CriticalFiles are read below.
            CallResult = this.CompileClassToFile(this.EditorInterface.Info, this.EditorInterface.Document, saveDir, false);

            //为了添加节点和zip打包，将生成的文件目录存入共享变量CreateGenFiles
            if (this.EditorInterface.KindType != null && this.EditorInterface.KindType == (int)CurrentAddInFunction.EBOMBrowse)
            {
                // A non-null entry already present is removed first so that Add can store the new
                // list. The list holds the configuration workbook followed by the full path of
                // each critical file.
                if (AddinModule.CurrentInstance.SharedVariables.ContainsKey(AddinModuleConstString.CreateGenFiles))
                {
                    if (AddinModule.CurrentInstance.SharedVariables[AddinModuleConstString.CreateGenFiles] != null)
                    {
                        AddinModule.CurrentInstance.SharedVariables.Remove(AddinModuleConstString.CreateGenFiles);
                    }
                    //添加配置文件本身，否则配置文件本身不打包到生成的zip文件
                    List<string> lstFiless = new List<string>() { eBomSett.FileNaming.ExcelConfigFile };
                    foreach (FileInfo fileInfo in CallResult.CriticalFiles)
                    {
                        lstFiless.Add(fileInfo.FullName);
                    }
                    AddinModule.CurrentInstance.SharedVariables.Add(AddinModuleConstString.CreateGenFiles, lstFiless);
                }
                else
                {
                    //添加配置文件本身，否则配置文件本身不打包到生成的zip文件
                    List<string> lstFiless = new List<string>() { eBomSett.FileNaming.ExcelConfigFile };
                    foreach (FileInfo fileInfo in CallResult.CriticalFiles)
                    {
                        lstFiless.Add(fileInfo.FullName);
                    }
                    AddinModule.CurrentInstance.SharedVariables.Add(AddinModuleConstString.CreateGenFiles, lstFiless);
                }
            }
        }

        public override string GetFilterDllContext()
        {
            // Only editor kinds 466 and 467 supply a filter DLL context; every other kind returns
            // null.
            if (this.EditorInterface.KindType == 466 || this.EditorInterface.KindType == 467)
            {
                return ((EBomSingleEntity)this.EditorInterface.EntGenerator).FilterDllContext;
            } else
            {
                return null;
            }
        }

        protected override void UpdatePartDbNewWay(object excelData, IAddInInfo info, IAddIn addin)
        {
            EBomSingleEntity eBomSingleEntity = excelData as EBomSingleEntity;
            // Imports the snapshot directly, with no check on the part number type.
            info.DbProvider.ImportBomStructure(eBomSingleEntity.TakeSnapshotForEBom());
        }

        protected override void UploadEntToServer(object excelData, IAddInInfo info, IAddIn addin)
        {
            EBomSingleEntity eBomSingleEntity = excelData as EBomSingleEntity;
            try
            {
                // Returns at once when there is nothing to upload. The finally block still closes
                // the logger on this path and on every other one.
                if (!eBomSingleEntity.UploadDataList.Any())
                {
                    return;
                }
                // When document info is already available, a single snapshot import is enough.
                if (info.CurrentDocumentInfo != null)
                {
                    info.DbProvider.ImportBomStructure(eBomSingleEntity.TakeSnapshotForEBom());
                    return;
                }
                // The number and revision come from the first upload entry, read as
                // BomBaseIntermediateData. This DTO is used only on the NON path, where it is
                // attached before the final import.
                var documentInfoDto = new DocumentInfoDto
                {
                    Number = ((BomBaseIntermediateData)eBomSingleEntity.UploadDataList.FirstOrDefault()).DocumentNo,
                    Revision = ((BomBaseIntermediateData)eBomSingleEntity.UploadDataList.FirstOrDefault()).Revision,
                    EbomType = "M"
                };
                // The second upload entry, when it is a DrawingPara, supplies the part number
                // type.
                DrawingPara drawingPara = eBomSingleEntity.UploadDataList.Skip(1).FirstOrDefault() as DrawingPara;
                string text;
                // The type is trimmed and upper-cased, and a blank or missing value becomes STD.
                // Text that does not parse, such as "X", also falls back to STD, while " non "
                // becomes NON.
                if (drawingPara != null && !string.IsNullOrWhiteSpace(drawingPara.PartNumberType))
                {
                    text = drawingPara.PartNumberType.Trim().ToUpper();
                } else
                {
                    text = PartNumberType.STD.ToString();
                }
                PartNumberType partNumberType;
                if (!Enum.TryParse<PartNumberType>(text, false, out partNumberType))
                {
                    partNumberType = PartNumberType.STD;
                }
                // Every type except NON is imported in one call.
                if (partNumberType != PartNumberType.NON)
                {
                    info.DbProvider.ImportBomStructure(eBomSingleEntity.TakeSnapshotForEBom());
                } else
                {
                    // NS-class sub-parts are collected before the standard-part lookup so that
                    // their PartInfo can be cleared afterwards.
                    var list = (from p in eBomSingleEntity.BomSubPartInfos
                                where p.ComponentClass == "NS"
                                select p).ToList();
                    ParaToTableGenerator.GetStandardPartFromSeverWithoutMaterialF(eBomSingleEntity, AddinModule.CurrentInstance.Addin, continueWhenPartNoNotExsit: false);
                    if (list.Any())
                    {
                        foreach (var current in list)
                        {
                            current.PartInfo = null;
                        }
                    }
                    var bomStructure = eBomSingleEntity.TakeSnapshotForEBom();
                    // The first import returns the structure that the session update and the
                    // NS-column copy then bring up to date. The structure is imported again with
                    // the document info attached.
                    var bomStructure2 = info.DbProvider.ImportBomStructure(bomStructure);
                    UpdateStdPartThroughSession(bomStructure, bomStructure2);
                    DbUtils.CopyNSColumn(bomStructure, bomStructure2);

                    bomStructure2.DocumentInfo = documentInfoDto;
                    info.DbProvider.ImportBomStructure(bomStructure2);
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown in a message box and is not rethrown, so callers see a
                // normal return.
                MessageBox.Show(ex.Message, "Velririx.EDS");
            }
            finally
            {
                Logger.Instance.Close();
            }
        }
    }
}
