/*
 * Tests that turn a sample workbook into generated Visual Basic source through the EBom reader and
 * compiler, checking the emitted text and the exceptions raised for bad input. Compile loads a
 * workbook with Sample.Load and reads entities with EBomAllInfo.ReadCompileData, which is given
 * only the file type. It then hands the EBom entity, the loaded range configuration and the
 * property names to CompileForEBom. The sub-part test skips the reader and drives the part
 * compilers straight into a VBFunction, which GenCode renders inside a block-mode VBClass. Every
 * test loads a workbook through Sample before it reads or compiles.
 */
using System;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.Business.EBOM;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EDS.ExcelAddIn.DataEntity.EBom;
using Jalnovik.EDS.ExcelAddIn.PublicDataEntities;
using Velririx.EDS.ExcelAddIn.LanguagePackage;
using Xunit;

namespace EBomAddIn.Tests
{
    public class CompileTests
    {
        /// <summary>
        /// Compiles a workbook as EBomCompileManager.CompileCode does.
        /// </summary>
        private static string Compile(string workbook = "EBom.xlsx", bool isBlock = false)
        {
            // The loaded FileData supplies the number, range configs, file type and DB property
            // names, but the reader below receives only its file type.
            var data = Sample.Load(workbook);
            var all = new EBomAllInfo();
            all.ReadCompileData(data.FileType);
            return new CompileForEBom
            {
                CANo = data.PCNo,
                RangeConfigList = data.RangeConfigInfoCollections.Values.ToList(),
                FileType = data.FileType,
                DbPropertyList = data.DbProperties.Select(n => new DBPropertyInfo { Name = n }).ToList(),
                ExcelData = all.EBom,
                IsBlock = isBlock
            }.Compile();
        }

        [Fact]
        public void CompilesTheSampleIntoTheGeneratedClass()
        {
            var code = Compile();
            // AssertInOrder resumes each search just past the previous match, so fragments that
            // occur more than once, such as "Else", must each be found again further on. Row
            // ranges 2-4, 5-6 and 7-7 name the SelectPartNor methods chosen for components C-100,
            // C-200 and C-300.
            Sample.AssertInOrder(code, "Namespace EBom", "Public Class EBom100", "Inherits EBomRunItem", "Public Length As Object = 1200",
                "Public Overrides Sub SelectSubPart()", "SaveParaValue(\"Area\", Area)",
                "If PartNumber = \"C-100\" Or PartNumber = \"C-100A\" Or PartNumber = \"C-100B\" Then", "SelectPartNor2to4()",
                "ElseIf PartNumber = \"C-200\" Then", "SelectPartNor5to6()", "ElseIf PartNumber = \"C-300\" Then", "SelectPartNor7to7()",
                "Else", "Bom.SetStandard(False, NonStandardCode.UNSTANDARD_PARTNO_NOMATCH)", "End If", "End Sub",
                "If paras.ContainsKey(\"Length\") Then", "Length = paras(\"Length\")",
                "AddXYPoint(\"Curve\", 100, 20)",
                "Area = Length * Width", "Count = Length / 600", "PartPropAssignDic(7) = Area",
                "Public Overrides Sub ComputInternalPara()", "ComputeXYTable()", "ComputeFormula()",
                "Public Overrides Sub ComputePNO()", "PN = \"C-100\"", "PN = \"C-200\"", "PN = \"C-300\"", "Else", "PN = \"\"",
                "' Table rows 2 to 4: ComponentNo=C-100, MatSuffix=A,B", "Private Sub SelectPartNor2to4()", "Bom.PartNumber = \"C-100\"",
                "Me.BomItem = Bom.NewBomItem()", "BomItem.TempParams(\"L\") = Length", "BomItem = SelectPartInfor2to2()",
                "BomItem.AddItem(\"Weight\", \"0.5\")", "Bom.AddBomItem(BomItem)",
                "If IsHaveMatSuffix(MatSuffix, \"A\") Then", "SelectPartItemr3to3()", "ElseIf IsHaveMatSuffix(MatSuffix, \"B\") Then",
                "Else", "BomItem.ID = 2", "BomItem.AddItem(\"Remark\", BomValueToString(\"Plate\", PropDataType.Remark))", "BomItem.Qty = 1",
                "BomItem.SetStandard(false, \"MatSuffix\", NonStandardCode.UNSTANDARD_PARTNO_NOMATCH)",
                "Private Function SelectPartInfor2to2() As BomItem", "BomItem.PartNumber = \"P-101\"", "BomItem.Size = Length", "Return BomItem",
                "Private Sub SelectPartItemr3to3()", "BomItem = SelectPartInfor3to3()",
                "Private Sub SelectPartNor5to6()", "BomItem.TempParams(\"W\") = 10",
                "result(\"Area\") = Area", "result(\"SW.CADDimensionsList.Value\") = \"Length\"", "End Class", "End Namespace");

            // In block mode the output begins directly with the first input parameter declaration.
            var block = Compile(isBlock: true);
            Assert.DoesNotContain("Namespace", block);
            Assert.StartsWith("Public Length As Object = 1200", block);
        }

        [Fact]
        public void TitleWithoutNumberStopsTheCompile()
        {
            // The expected message is the localized string itself, and the test also requires that
            // string to contain "DocumentNo".
            var ex = Assert.Throws<Exception>(() => Compile("no-title-number.xlsx"));
            Assert.Equal(LanguageHelper.GetString("TitleRangeEBOMNoNotAllowEmpty"), ex.Message);
            Assert.Contains("DocumentNo", ex.Message);
        }

        [Fact]
        public void ReferenceToAnUnknownVariableIsAnErrorNamingTheRange()
        {
            var ex = Assert.Throws<Exception>(() => Compile("unknown-variable.xlsx"));
            // The message names the range in which the unknown reference appears.
            Assert.Equal("Range PartInfo: 'Nope' is not a variable.", ex.Message);
        }

        [Fact]
        public void SubPartWithParentAndChildSuffixesAppendsTheSelectedSuffix()
        {
            Sample.Load();
            // The expected line appends the suffix selected from the parent list "A,B" and the
            // child list "X,Y", which both have two entries.
            const string concat = "BomItem.PartNumber = String.Concat(BomItem.PartNumber, SelectCurSubPartSuffix(MatSuffix, \"A,B\", \"X,Y\"))";
            var part = new SubPartInfoEntity { PartNumber = "P-1", ParentMatSuffix = "A,B", ChildMatSuffix = "X,Y" };
            // The part compiler writes into OwnerFunction and uses BomVariable, so both are set
            // before Compile is called.
            var plain = new CompileEBomPartInfo("PartInfo") { BomVariable = new VBBomItem(), OwnerFunction = new VBFunction("F") };
            plain.Compile(part);
            Sample.AssertInOrder(GenCode(plain.OwnerFunction), "BomItem.PartNumber = \"P-1\"", concat);

            // A Condition value makes the condition compiler wrap the same lines in If...End If,
            // with the body indented by four spaces.
            part.Data["Condition"] = "Length > 1000";
            var condition = new CompileEBomPartInfoCondition("PartInfo") { BomVariable = new VBBomItem(), OwnerFunction = new VBFunction("F") };
            condition.Compile(part);
            Sample.AssertInOrder(GenCode(condition.OwnerFunction), "If Length > 1000 Then", "    " + concat, "End If");

            // With one child suffix against two parent suffixes, both compilers are expected to
            // throw the same localized error.
            part.ChildMatSuffix = "X";
            var message = LanguageHelper.GetString("EBomCompiler_ParentAndChildMatSuffixColumnValueNotSymmetry");
            Assert.Equal(message, Assert.Throws<Exception>(() => plain.Compile(part)).Message);
            Assert.Equal(message, Assert.Throws<Exception>(() => condition.Compile(part)).Message);
        }

        private static string GenCode(VBFunction function)
        {
            // A block-mode class renders the function without namespace or class lines around it.
            var vbClass = new VBClass { IsBlock = true };
            vbClass.AddFucntion(function);
            return vbClass.GenCode();
        }
    }
}
