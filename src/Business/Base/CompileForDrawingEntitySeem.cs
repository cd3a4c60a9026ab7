/*
 * Builds the run-time choice of one row out of a range. Compile turns the rows into one If/ElseIf
 * chain in the given statement block, where each branch calls a Sub named after its row. It closes
 * the chain with an Else that marks the BOM owner non-standard. The key column comes from the
 * range's configuration, and CurrentObject carries the row being compiled so the overridable
 * operand methods can read it. The returned Subs get no statements here; only their calls are
 * written.
 */
using System.Collections.Generic;
using System.Linq;
using Velririx.EDS.EPD.File.Data;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Selects one row of a range at run time: one Sub per row, named {FunPrefix}r{X}to{Y}, called
    /// from an If/ElseIf chain over the rows' key column, whose Else marks the BOM non-standard.
    /// </summary>
    public class CompileForDrawingEntitySeem<T> where T : EntityBase
    {
        public CompileForDrawingEntitySeem(string rangeName, string noMatchError)
        {
            ExcelRangeName = rangeName;
            NoMatchErrorEnum = noMatchError;
            BomOwner = new VBBomItem();
        }

        public string ExcelRangeName { get; private set; }
        public string NoMatchErrorEnum { get; private set; }
        public string FunPrefix { get; set; }
        public VBVariable BomOwner { get; set; }
        public List<T> ValueList { get; set; }
        public object CurrentObject { get; set; }
        public CompileAttribute IfElseKey { get; set; }

        /// <summary>
        /// Returns the generated Subs by name, in the rows' order.
        /// </summary>
        public virtual Dictionary<string, VBFunction> Compile(List<T> list, VBCompoundStatement stmts)
        {
            var functions = new Dictionary<string, VBFunction>();
            ValueList = list;
            CompileAttribute key;
            FindIfElseKey(out key);
            IfElseKey = key;
            VBIf ifStmt = null;
            foreach (var entity in list)
            {
                // Must be set before GenLogicText, because GetRightOper reads the row's value from
                // CurrentObject rather than from the propValue argument.
                CurrentObject = entity;
                if (!IsNeedToDeal()) continue;
                // E.g. FunPrefix "Seat" and a row spanning 3 to 5 give the Sub Seatr3to5; two rows
                // with the same span would make functions.Add throw on the duplicate name.
                var func = new VBFunction(string.Format("{0}r{1}to{2}", FunPrefix, entity.RowRange.X, entity.RowRange.Y)) { IsSub = true };
                var condition = GenLogicText(key.FetchValue(entity) as string, key);
                VBCompoundStatement branch;
                // The first row dealt with opens the If in stmts and every later one adds an
                // ElseIf to that same If, so at run time only the first matching row's Sub runs.
                if (ifStmt == null)
                {
                    ifStmt = new VBIf { LogicExpression = condition };
                    stmts.AddStatement(ifStmt);
                    branch = ifStmt;
                }
                else
                {
                    var elseIf = new VBElseIf { LogicExpression = condition };
                    ifStmt.AddElseIf(elseIf);
                    branch = elseIf;
                }
                branch.AddStatement(func.GenCallStatement());
                functions.Add(func.Name, func);
            }
            // When no row was dealt with there is no If, so the non-standard statement goes
            // straight into stmts and always runs.
            if (ifStmt == null)
            {
                GenElseStmt(key, stmts);
            }
            else
            {
                ifStmt.Else = new VBElse();
                GenElseStmt(key, ifStmt.Else);
            }
            return functions;
        }

        /// <summary>
        /// The range's column marked as the If/ElseIf key.
        /// </summary>
        protected void FindIfElseKey(out CompileAttribute key)
        {
            key = FileData.Instance.RangeConfigInfoCollections[ExcelRangeName].RangeFullInfo.Columns
                .Where(c => c.IsIfElseKey).Select(c => new CompileAttribute(c)).FirstOrDefault();
        }

        /// <summary>
        /// Overriders return false to leave CurrentObject's row out of the chain.
        /// </summary>
        protected virtual bool IsNeedToDeal()
        {
            return true;
        }

        protected virtual VBLogicFactor GenLogicText(string propValue, CompileAttribute compileInfo)
        {
            // The default compares the key column name, used as the left operand, with the row's
            // value written as a string literal.
            return new VBLogicTextFactor(VBCodeGenMisc.Equal(GetLeftOper(compileInfo), GetRightOper(compileInfo)));
        }

        protected virtual string GetLeftOper(CompileAttribute compileInfo)
        {
            return compileInfo.ColumnName;
        }

        protected virtual string GetRightOper(CompileAttribute compileInfo)
        {
            return VBCodeGenMisc.StringLiteral(compileInfo.FetchValue(CurrentObject) as string);
        }

        protected virtual void GenElseStmt(CompileAttribute compileInfo, VBCompoundStatement stmts)
        {
            // The default owner is a VBBomItem, whose SetStandard also takes the key column's
            // name; any other owner is cast to VBBom.
            var item = BomOwner as VBBomItem;
            stmts.AddStatement(new VBStatementConst(item != null
                ? item.SetStandard("False", VBCodeGenMisc.StringLiteral(compileInfo.ColumnName), NoMatchErrorEnum)
                : ((VBBom)BomOwner).SetStandard("False", NoMatchErrorEnum)));
        }
    }
}
