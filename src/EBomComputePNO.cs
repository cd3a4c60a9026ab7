/*
 * Generates a VB if/else-if chain that sets PN to a table row's component number. Each row becomes
 * a branch that sets PN to its ComponentNo when the inherited part-number condition matches. Any
 * other value leaves PN as an empty string. Conditions come from
 * EBomTablePartNoCompile.GenLogicText, so the partNumber variable given here is what each branch
 * compares.
 */
using System.Collections.Generic;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.EBOM
{
    /// <summary>
    /// 计算出某些物料需要的PartNumber编号
    /// In:最简短的零件的名称
    /// </summary>
    class EBomComputePNO : EBomTablePartNoCompile
    {
        /// <summary>
        /// The no-match error text passed to the base is this class's own name.
        /// </summary>
        public EBomComputePNO(string drawingNo, string rangeName, CompilerBase codeBuilder, VBVariable partNumber, FileTypeFlag fileType)
            : base(drawingNo, rangeName, "EBomComputePNO", fileType)
        {
            CodeBuilder = codeBuilder;
            PartNumber = partNumber;
        }

        
        #region IExcelRangeCompiler 成员
        /// <summary>
        /// Unlike the base Compile, this creates no sub per row and returns null. The first row
        /// opens the VBIf and each later row adds an annotated else-if. The inherited IsNeedToDeal
        /// returns true, so every row gets a branch.
        /// </summary>
        public override Dictionary<string, VBFunction> Compile(List<TableComponentInfo> list, VBCompoundStatement stmts)
        {
            ValueList = list;
            CompileAttribute partNoInfo;
            FindIfElseKey(out partNoInfo);
            bool bFrist = true;
            VBIf tmpIfStmt = null;

            foreach (TableComponentInfo info in list)
            {
                CurrentObject = info;
                if (!IsNeedToDeal())
                    continue;

                VBStatementConst pnStmt = new VBStatementConst();
                pnStmt.ConstStmt = VBCodeGenMisc.Assigment("PN", VBCodeGenMisc.StringLiteral(info.ComponentNo));
                string strValue = partNoInfo.FetchValue(info) as string;

                if (bFrist)
                {
                    bFrist = false;
                    tmpIfStmt = new VBIf();
                    tmpIfStmt.LogicExpression = GenLogicText(strValue, partNoInfo);
                    stmts.AddStatement(tmpIfStmt);
                    tmpIfStmt.AddStatement(pnStmt);
                    tmpIfStmt.Annotation = new VBStatementAnnotation(new GenAnnotationInfoForEntity(ExcelRangeName, info).GenAnnotation());
                }
                else
                {
                    VBElseIf tmpElseIfStmt = new VBElseIf();
                    tmpElseIfStmt.LogicExpression = GenLogicText(strValue, partNoInfo);
                    tmpElseIfStmt.AddStatement(pnStmt);
                    tmpIfStmt.AddElseIf(tmpElseIfStmt);
                    tmpElseIfStmt.Annotation = new VBStatementAnnotation(new GenAnnotationInfoForEntity(ExcelRangeName, info).GenAnnotation());
                }
            }

            // With no branches, the PN = "" assignment is emitted on its own rather than as an
            // else.
            if (tmpIfStmt == null)
            {
                GenElseStmt(partNoInfo, stmts);
            }
            else
            {
                VBElse elseBranch = new VBElse();
                GenElseStmt(partNoInfo, elseBranch);
                tmpIfStmt.Else = elseBranch;
            }
            return null;
        }
        #endregion

        protected override void GenElseStmt(CompileAttribute compileInfo, VBCompoundStatement stmts)
        {
            string assignmentStmt = VBCodeGenMisc.Assigment("PN", VBCodeGenMisc.StringLiteral(""));
            stmts.AddStatement(new VBStatementConst(assignmentStmt));
        }
    }


}
