/*
 * Tests of EBomAllInfo.ReadCompileData, which turns the loaded workbook into entities: title,
 * input parameters, component tables with row ranges and sub-parts, formulas, CAD info and XY
 * tables. The file type picks which entity is filled: EBom_Design fills EBom and leaves EBomM
 * null, while EBom_DesignMergeCell does the reverse. Each test first calls Sample.Load and
 * sometimes edits the returned range configuration before reading. Serialize and Deserialize are
 * checked as a round trip through a temporary file.
 */
using System.IO;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.Business.EBOM;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EDS.ExcelAddIn.DataEntity.EBom;
using Xunit;

namespace EBomAddIn.Tests
{
    public class ReadTests
    {
        /// <summary>
        /// A new EBomAllInfo is made for each read, so a test that reads twice gets two independent
        /// results.
        /// </summary>
        private static EBomAllInfo Read(FileTypeFlag fileType)
        {
            var all = new EBomAllInfo();
            all.ReadCompileData(fileType);
            return all;
        }

        [Fact]
        public void ReadsTheSampleIntoEntities()
        {
            Sample.Load();
            var all = Read(FileTypeFlag.EBom_Design);
            var ebom = all.EBom;
            Assert.Null(all.EBomM);
            Assert.Equal(new[] { "D-100", "DR-100", "A", "Y" }, new[] { ebom.Title.DocumentNo, ebom.Title.DrawingNo, ebom.Title.Revision, ebom.Title.Expand });
            Assert.Equal(new[] { "Length", "Width" }, ebom.InputParameters.Select(p => p.Name));
            // RowRange X and Y are the first and last rows of a component, so C-300 at 7-7 covers
            // a single row.
            Assert.Equal(new[] { "C-100:2-4", "C-200:5-6", "C-300:7-7" }, ebom.BomTableEntitys.Select(c => $"{c.ComponentNo}:{c.RowRange.X}-{c.RowRange.Y}"));
            Assert.Equal(new[] { "P-101", "P-102", "P-103" }, ebom.BomTableEntitys[0].PartInfos.Cast<SubPartInfoEntity>().Select(p => p.PartNumber));
            Assert.Equal(new[] { "P-201", "P-202" }, ebom.BomTableEntitys[1].PartInfos.Cast<SubPartInfoEntity>().Select(p => p.PartNumber));
            var bolt = (SubPartInfoEntity)ebom.BomTableEntitys[0].PartInfos[0];
            Assert.Equal(2, bolt.Qty);
            // Extra part data is keyed first by range name and then by column name.
            Assert.Equal("0.5", bolt.DataConfigableRang["PartExtra"].Data["Weight"]);
            // A part with no extra cells gets an empty dictionary rather than null.
            Assert.Empty(ebom.BomTableEntitys[0].PartInfos[2].DataConfigableRang);
            Assert.Equal(new[] { "Area", "Count", "PartPropAssignDic(7)" }, ebom.Formulas.Select(f => f.PropertyName));
            // The last formula, which assigns PartPropAssignDic(7), is expected to have the linkup
            // value "Area".
            Assert.Equal("Area", ebom.Formulas.Last().FormulaDetailLinkupValue);
            Assert.Equal("SW", ebom.CADPropertyInfos.Single().CadType);
            Assert.Single(ebom.CADFeatureInfos);
            Assert.Equal(2, ebom.XyTableEntities.Count);
            Assert.Empty(ebom.InputParametersBranch);
            Assert.Empty(ebom.InputParametersMainBranch);
            Assert.Empty(ebom.InternalParametersBranch);
        }

        [Fact]
        public void MergeCellLayoutFillsEBomMAndAbsentXYTableGivesEmptyList()
        {
            // The XYTable range config is removed before reading, and the list is then expected to
            // be empty rather than null.
            Sample.Load().RangeConfigInfoCollections.Remove("XYTable");
            var all = Read(FileTypeFlag.EBom_DesignMergeCell);
            Assert.Null(all.EBom);
            Assert.Equal(3, all.EBomM.BomTableEntitys.Count);
            Assert.Empty(all.EBomM.XyTableEntities);
        }

        [Fact]
        public void SerializeThenDeserializeGivesBackTheEntities()
        {
            Sample.Load();
            var all = Read(FileTypeFlag.EBom_Design);
            // GetTempFileName creates an empty file, which Serialize then writes over.
            var file = Path.GetTempFileName();
            all.Serialize(file);
            var back = all.Deserialize(file).EBom;
            Assert.Equal("D-100", back.Title.DocumentNo);
            Assert.Equal(all.EBom.BomTableEntitys.Select(c => c.RowRange), back.BomTableEntitys.Select(c => c.RowRange));
            // The concrete SubPartInfoEntity type must survive the round trip, along with both
            // suffix lists and the extra data.
            var part = Assert.IsType<SubPartInfoEntity>(back.BomTableEntitys[0].PartInfos[1]);
            Assert.Equal(new[] { "P-102", "A,B", "X,Y" }, new[] { part.PartNumber, part.ParentMatSuffix, part.ChildMatSuffix });
            Assert.Equal("Steel", part.DataConfigableRang["PartExtra"].Data["Material"]);
        }

        [Fact]
        public void ConditionReaderStartsASubPartOnAFilledConditionCell()
        {
            Sample.Load("condition.xlsx");
            var plain = Read(FileTypeFlag.EBom_Design).EBom.BomTableEntitys[0].PartInfos;
            // With the default reader there are two parts starting at rows 2 and 3, and the second
            // runs on through row 4.
            Assert.Equal(new[] { 2, 3 }, plain.Select(p => p.RowRange.X));
            Assert.Equal(4, plain[1].RowRange.Y);

            var info = Sample.Load("condition.xlsx").RangeConfigInfoCollections["PartInfo"].RangeFullInfo;
            // The reader is switched to the condition reader and a Condition column is added at
            // 15, so the filled condition cell in row 4 starts a third part.
            info.ReaderClass = "BOMTableSubPartConditionBaseInfoReader";
            info.Columns.Add(new Jalnovik.EGI.PlatformService.Contract.Dto.RangeColumnDto { Name = "Condition", Column = 15 });
            var parts = Read(FileTypeFlag.EBom_Design).EBom.BomTableEntitys[0].PartInfos;
            Assert.Equal(new[] { 2, 3, 4 }, parts.Select(p => p.RowRange.X));
            Assert.Equal("Length > 1000", parts[2].Data["Condition"]);
        }

        [Fact]
        public void CellThatDoesNotConvertLeavesAMessage()
        {
            Sample.Load("bad-qty.xlsx");
            // The Qty cell "two" does not convert, yet reading does not throw. The raw text stays
            // in Data and the message quotes it.
            var nut = (SubPartInfoEntity)Read(FileTypeFlag.EBom_Design).EBom.BomTableEntitys[1].PartInfos[0];
            Assert.Contains("'two'", nut.Message.DisplayMessage);
            Assert.Equal("two", nut.Data["Qty"]);
        }
    }
}
