/*
 * Prepares and compiles a bill-of-materials sheet for the accepted bill types. ReadData loads the
 * sheet's entity into _excelData and hands the same object to EditorInterface.EntGenerator.
 * GetExpand and CompileCode both read _excelData, which only ReadData assigns here, so it has to
 * run before either of them. CompileCode passes the loaded data, range configuration, database
 * property list and the current file type to a CompileForEBom instance and returns its result.
 */
using System;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EDS.ExcelAddIn.Business.Base.CompileBase;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.DataEntity.EBom;
using Jalnovik.EDS.ExcelAddIn.Core.Global;

namespace Jalnovik.EDS.ExcelAddIn.Business.EBOM
{
    public partial class EBomCompileManager : CompilerMangaerBase
    {
        /// <summary>
        /// Sheet entity chosen by ReadData: the standard form, or the merged-cell form for
        /// EBom_DesignMergeCell.
        /// </summary>
        private EBomSingleEntity _excelData;




        protected override string CompileCode()
        {
            return new CompileForEBom()
            {
                CANo = CompileData.PCNo,
                RangeConfigList = CompileData.RangeConfigInfo,
                FileType = CurrentFileType,
                DbPropertyList = CompileData.GetDbPropertyList(),
                ExcelData = _excelData,
                IsBlock = IsBlock
            }.Compile();
        }
        protected override void GetExpand()
        {            
            // EBom_DesignMergeCell and EBOM_ExtraBTOP have no case here, so Expand keeps whatever
            // value it already had for them.
            switch (CurrentFileType)
            {
                case FileTypeFlag.EBom_Design_Band:
                case FileTypeFlag.EBOM_QC:
                case FileTypeFlag.EBOM_BOpt:
                case FileTypeFlag.EBom_Doc:
                case FileTypeFlag.EBom_Design:
                    // An empty or missing Expand value, or no title at all, counts the same as "Y",
                    // so these bill types expand unless the title says otherwise.
                    if (_excelData.Title == null || string.IsNullOrEmpty(_excelData.Title.Expand))
                    {
                        Expand = 1;
                    }
                    else if (_excelData.Title.Expand.ToUpper().Trim() == "Y")
                    {
                        Expand = 1;
                    }
                    else
                    {
                        Expand = 0;
                    }
                    break;
            }
        }

        protected override void ReadData()
        {
            // Any file type outside these seven stops the read with a message-less exception
            // before any data is loaded.
            if (CurrentFileType != FileTypeFlag.EBom_Design && CurrentFileType != FileTypeFlag.EBom_DesignMergeCell &&
                CurrentFileType != FileTypeFlag.EBOM_QC && CurrentFileType != FileTypeFlag.EBOM_BOpt && CurrentFileType != FileTypeFlag.EBom_Doc &&                
                  CurrentFileType != FileTypeFlag.EBOM_ExtraBTOP && CurrentFileType != FileTypeFlag.EBom_Design_Band)
            {
                throw new Exception();
            }

            EBomAllInfo ebomAll = new EBomAllInfo();
            // Loads the compile data for the current type, so the EBom and EBomM entities read
            // below come from the sheet of that type.
            ebomAll.ReadCompileData(CurrentFileType);

            switch (CurrentFileType)
            {
                case FileTypeFlag.EBom_Design:
                case FileTypeFlag.EBom_Design_Band:
                case FileTypeFlag.EBOM_QC:
                case FileTypeFlag.EBom_Doc:
                case FileTypeFlag.EBOM_BOpt:                    
                case FileTypeFlag.EBOM_ExtraBTOP:
                    _excelData = ebomAll.EBom;
                    break;
                case FileTypeFlag.EBom_DesignMergeCell:
                    _excelData = ebomAll.EBomM;
                    break;
            }
            // Publishes the selected entity to the editor wrapper, so the editor and this compile
            // work on the same object.
            EditorInterface.EntGenerator = _excelData;
        }
    }
}
