/*
 * Compiles the rows of a part-number table into a VB dispatch of if/else-if branches, one per row.
 * Each branch calls a sub named after the row range when the PartNumber variable equals that row's
 * part number or a suffixed form of it. Compile returns the generated subs keyed by each row's key
 * value, and the base GenElseStmt supplies the no-match branch. The file type decides whether part
 * numbers are built with the drawing number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.Commons;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.EBOM
{
    class EBomTablePartNoCompile : CompileForDrawingEntitySeem<TableComponentInfo>
    {
        protected readonly FileTypeFlag _fileType;
        private string _drawingNO;

        public EBomTablePartNoCompile(string drawingNo,string rangeName, string noMatchError, FileTypeFlag fileType)
            : base(rangeName, noMatchError)
        {
            _drawingNO = drawingNo;
            BomOwner = new VBBom();
            _fileType = fileType;
        }

        public CompilerBase CodeBuilder { get; set; }

        /// <summary>
        /// Must be set before Compile runs, since every condition compares against its Name.
        /// </summary>
        public VBVariable PartNumber { get; set; }

        /// <summary>
        /// Returning true keeps every row; derived classes may override this to filter rows.
        /// </summary>
        protected override bool IsNeedToDeal()
        {
             return true;
        }

        #region IExcelRangeCompiler 成员
        /// <summary>
        /// For a null or empty list, returns an empty map and emits nothing.
        /// </summary>
        public override Dictionary<string, VBFunction> Compile(List<TableComponentInfo> list, VBCompoundStatement stmts)
        {
            Dictionary<string, VBFunction> retVal = new Dictionary<string, VBFunction>();
            if (list == null || list.Count <= 0)
            {
                return retVal;
            }

            ValueList = list;
            CompileAttribute infoPpno;
            FindIfElseKey(out infoPpno);
            IfElseKey = infoPpno;
            
            bool bFrist = true;
            VBIf mainIfStmt = null;

            foreach (TableComponentInfo info in list)
            {
               CurrentObject = info;
               if (!IsNeedToDeal())
                {
                    continue;
                }
                   
                string strValue = infoPpno.FetchValue(info) as string;
                // The sub name is FunPrefix, "r", then the row range bounds, so rows 12 to 15 give
                // <prefix>r12to15. In the annotation below, slots 1 and 2 supply the braces around
                // Function:name.
                VBFunction func = new VBFunction(string.Format("{0}r{1}to{2}",FunPrefix, info.RowRange.X, info.RowRange.Y));
                func.IsSub = true;
                VBStatement callStmt = func.GenCallStatement();
                func.Annotation = new VBStatementAnnotation(
                                        new GenAnnotationInfoForEntity(ExcelRangeName, info).GenAnnotation(),
                                        new string[] { string.Format(" {1}Function:{0}{2}", func.Name, "{", "}") });

                #region 判断条件

                if ( bFrist)
                {
                    bFrist = false;
                    mainIfStmt = new VBIf();
                    mainIfStmt.LogicExpression = GenLogicText(strValue, infoPpno);
                    mainIfStmt.AddStatement(callStmt);
                    stmts.AddStatement(mainIfStmt);                    
                }
                else
                {
                    VBElseIf tmpStmt = new VBElseIf();
                    tmpStmt.LogicExpression = GenLogicText(strValue, infoPpno);
                    tmpStmt.AddStatement(callStmt);
                    mainIfStmt.AddElseIf(tmpStmt);
                }

                // Dictionary.Add throws on a null or repeated key, so two rows with the same key
                // value stop the compile.
                retVal.Add(strValue, func);

                #endregion
            }

            if (mainIfStmt == null)
            {
                GenElseStmt(infoPpno, stmts);
            }
            else
            {
                VBElse elseStatement = new VBElse();             
                GenElseStmt(infoPpno, elseStatement);
                mainIfStmt.Else = elseStatement;
            }
            return retVal;
        }
        #endregion

        /// <summary>
        /// Reads the suffixes from CurrentObject, so Compile must set it first. With suffixes, the
        /// result ORs the plain part number with one suffixed part number per suffix. For example,
        /// "A,,B" splits to A and B, giving three equality tests. XDIO_SBWI and XDIO_SEBOM build
        /// every number with the drawing number. Other file types use propValue as is, and an empty
        /// drawing number for suffixed forms.
        /// </summary>
        protected override VBLogicFactor GenLogicText(string propValue, CompileAttribute compileInfo)
        {
            TableComponentInfo entity = (CurrentObject as TableComponentInfo);
            string[] matSuffixs = new string[]{};
            if (entity.MatSuffix != null && entity.MatSuffix != string.Empty)
            {
                matSuffixs = entity.MatSuffix.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            }
            if(matSuffixs.Length>0)
            {
                    VBOr vbOr = new VBOr();
                    
                    vbOr.AddItem(new VBLogicTextFactor(VBCodeGenMisc.Equal(PartNumber.Name, VBCodeGenMisc.StringLiteral(_fileType == FileTypeFlag.XDIO_SBWI || _fileType == FileTypeFlag.XDIO_SEBOM ? CommonHelper.GeneratePartNo(_drawingNO, propValue,"") : propValue))));
                    foreach (string curMat in matSuffixs)
                    {
                        var strPartNumber = _fileType == FileTypeFlag.XDIO_SBWI || _fileType == FileTypeFlag.XDIO_SEBOM ? CommonHelper.GeneratePartNo(_drawingNO, propValue, curMat) : CommonHelper.GeneratePartNo("", propValue, curMat);
                        vbOr.AddItem(new VBLogicTextFactor(VBCodeGenMisc.Equal(PartNumber.Name, VBCodeGenMisc.StringLiteral(strPartNumber))));
                    }
                    return vbOr;
            }
            // With no suffixes, a single equality test on the plain part number remains.
            return new VBLogicTextFactor(VBCodeGenMisc.Equal(PartNumber.Name, VBCodeGenMisc.StringLiteral(_fileType == FileTypeFlag.XDIO_SBWI || _fileType == FileTypeFlag.XDIO_SEBOM ? CommonHelper.GeneratePartNo(_drawingNO, propValue, "") : propValue)));
        }

    }
}
