/*
 * Reads a bill-of-materials sheet into typed entities before saving. ReadExcel builds an entity
 * reader from the editor's range configuration and cached sheet data. It then resolves the names
 * of the Table, PartInfo and Title areas for the file type, and casts the Table and PartInfo
 * entities to typed lists. Every range whose IDDependRange names the part-info area is read into
 * DicConfig under its own range name. A failed cast is rethrown as an InvalidCastException with a
 * localized message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EGI.PlatformService.Contract;
using Jalnovik.EGI.PlatformService.Contract.Dto;
using Jalnovik.EDS.ExcelAddIn.DataEntity.EBom;
using Jalnovik.EDS.ExcelAddIn.DataEntity;
using Jalnovik.EDS.ExcelAddIn.Core.Global;
using Jalnovik.EDS.ExcelAddIn.ErrorMange;
using Jalnovik.EDS.ExcelAddIn.PublicDataEntities;
using Jalnovik.EDS.ExcelAddIn.BLL;
using Velririx.EDS.Services.PlatformClient;
using Velririx.EDS.ExcelAddIn.LanguagePackage;

namespace Jalnovik.EDS.ExcelAddIn.Business.EBOM
{
    public class EBomSave
    {
        private const string strQty = "Qty";
        List<TableComponentInfo> ListTable;
        List<SubPartInfoEntity> ListPartInfo;
        /// <summary>
        /// 颜色
        /// </summary>
        private const string ColorStyleString = "ColorStyle";

        /// <summary>
        /// 输出参数
        /// </summary>
        private const string OutputParaListString = "OutputParaList";
        Dictionary<string, List<ConfigableEntity>> DicConfig;
        Dictionary<string, List<DBPropertyInfo>> DicConfigColumns;
        /// <summary>
        /// 编辑器封装
        /// </summary>
        private EditorInterface Editor { get; set; }

        private string strTableName = string.Empty, strPartName = string.Empty, strTitle = string.Empty;
        /// <summary>
        /// The platform service client is taken from the shared DBServiceClient instance when the
        /// object is created.
        /// </summary>
        private IPlatformService EgiSvrClient = DBServiceClient.Instance.EGIPlatformService;

        /// <summary>
        /// Starts as EBom_Design, but the constructor always replaces it with the caller's type.
        /// </summary>
        public FileTypeFlag FileType = FileTypeFlag.EBom_Design;

        public EBomSave(EditorInterface ed, FileTypeFlag fileType)
        {
            Editor = ed;
            FileType = fileType;
        }

        private void ReadExcel()
        {
            try
            {
                ExcelEntityRead excelRead = new ExcelEntityRead(Editor.RangeConfigInfo, (Dictionary<string, object>)Editor.CacheReadedData);
                // The returned dictionary is indexed directly below, so a missing "Table",
                // "PartInfo" or "Title" key throws KeyNotFoundException.
                Dictionary<string, string> fixedNameList = CommonMothed.GetFixedName(new string[] { "Table", "PartInfo", "Title" }, (int)FileType, Editor.RangeConfigInfo);

                strTableName = fixedNameList["Table"];
                strPartName = fixedNameList["PartInfo"];
                strTitle = fixedNameList["Title"];
               
                ListTable = (List<TableComponentInfo>)excelRead.GetDataEntity(strTableName);
                ListPartInfo = (List<SubPartInfoEntity>)excelRead.GetDataEntity(strPartName);

                // Rebuilt on each read, so configuration areas from an earlier read do not carry
                // over.
                DicConfig = new Dictionary<string, List<ConfigableEntity>>();

                foreach (EpdRangeInfoDto item in GetDependArea(strPartName, (int)this.FileType))
                {
                    // Uses Add, so two dependent ranges with the same name throw
                    // ArgumentException.
                    DicConfig.Add(item.RangeFullInfo.Name, (List<ConfigableEntity>)excelRead.GetDataEntity(item.RangeFullInfo.Name));
                }
            }
            catch (InvalidCastException)
            {
                // Only cast failures get this localized message; any other exception leaves the
                // method unchanged.
                throw new InvalidCastException(LanguageHelper.GetString("EBOMSave_ChangeEnityFailure"));
            }
        }


        private List<EpdRangeInfoDto> GetDependArea(string strAreaName, int filetype)
        {
            // The match is exact and case-sensitive; a range with a null IDDependRange is never
            // selected.
            return Editor.RangeConfigInfo.Where(p => strAreaName.Equals(p.RangeFullInfo.IDDependRange)).ToList();
        }


    }
}
