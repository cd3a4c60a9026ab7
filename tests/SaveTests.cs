/*
 * Tests of the save commands, run through AddinModule on copies of workbooks placed in a temporary
 * folder for each test. The constructor creates a platform subfolder and points
 * EGI_PLATFORM_FOLDER at it, and Stored reads the BomStructures.json uploaded there. Save copies a
 * workbook, runs SaveEBom with the current config path and returns its compile manager.
 * ChangeConfig writes an edited copy of the config into the folder and sends later saves to it.
 * The environment variable is shared by the whole process, so the assembly attribute in Sample
 * turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.Core;
using Jalnovik.EDS.ExcelAddIn.Core.Global;
using Jalnovik.EGI.PlatformService.Contract.Dto;
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EBomAddIn.Tests
{
    /// <summary>
    /// The commands as the host runs them, on copies of the workbooks in a folder of their own, with
    /// the platform replacement's data in that folder too.
    /// </summary>
    public class SaveTests
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ebom-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The user name and part number given here reappear in the title section of the raw data
        /// file.
        /// </summary>
        private readonly AddinModule _addin = new AddinModule(new RoleEnvironment { UserName = "alice", PartNumber = "P-0001" });
        /// <summary>
        /// This starts as the shared sample config, and ChangeConfig replaces it with the path of
        /// an edited copy.
        /// </summary>
        private string _config = Sample.PathOf("Config/EBom.config.json");

        public SaveTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "platform"));
            Environment.SetEnvironmentVariable("EGI_PLATFORM_FOLDER", Path.Combine(_dir, "platform"));
        }

        private string OutDir
        {
            // This is where the tests expect the class and raw data files to go; its absence shows
            // that nothing was written.
            get { return Path.Combine(_dir, "EBomOut"); }
        }

        private Workbook Copy(string workbook)
        {
            var copy = Path.Combine(_dir, workbook);
            // Overwrite is on, so a test can save the same workbook twice.
            File.Copy(Sample.PathOf(workbook), copy, true);
            return Workbook.Open(copy);
        }

        private CompilerMangaerBase Save(string workbook = "EBom.xlsx")
        {
            return _addin.SaveEBom(Copy(workbook), _config).CompileManager;
        }

        private void ChangeConfig(Action<JObject> change)
        {
            // The config is read from whatever _config points at now, so repeated changes build on
            // each other.
            var json = JObject.Parse(File.ReadAllText(_config));
            change(json);
            _config = Path.Combine(_dir, "EBom.config.json");
            File.WriteAllText(_config, json.ToString());
        }

        private List<BomStructure> Stored()
        {
            var file = Path.Combine(_dir, "platform", "BomStructures.json");
            // A missing file means nothing was uploaded, which is read as an empty list.
            return File.Exists(file) ? JsonConvert.DeserializeObject<List<BomStructure>>(File.ReadAllText(file)) : new List<BomStructure>();
        }

        [Fact]
        public void SaveWritesTheClassAndTheRawDataAndUploadsTheStructure()
        {
            var manager = Save();
            var classFile = Path.Combine(OutDir, "EBom100.vb");
            Assert.Equal(manager.Code, File.ReadAllText(classFile));
            Assert.Contains("Public Overrides Sub SelectSubPart()", manager.Code);
            Assert.Equal(1, manager.Expand);
            // The generated-files list is expected to hold the config name and the full path of
            // the class file.
            Assert.Equal(new[] { "EBom.config.json", classFile }, (List<string>)_addin.SharedVariables["CreateGenFiles"]);
            var stored = Stored().Single();
            Assert.Equal(new[] { "D-100", "A", null }, new[] { stored.DocumentInfo.Number, stored.DocumentInfo.Revision, stored.DocumentInfo.EbomType });
            Assert.Equal(new[] { "C-100", "P-101", "P-102", "P-103", "C-200", "P-201", "P-202", "C-300", "P-301" }, stored.Items.Select(i => i.Number));
            // Under C-200 the sub-part P-201 is expected to carry quantity 4.
            Assert.Equal(4, stored.Items.Single(i => i.Number == "P-201" && i.ParentNumber == "C-200").Qty);

            // The second save into the same folder must leave only one [Title1] section and list
            // the class file once, not twice.
            Save();
            var rawData = File.ReadAllText(Path.Combine(OutDir, "EBom.rawdata.txt"));
            Sample.AssertInOrder(rawData, "[Title1]", "StructName=EBomTitle", "PartNumber=P-0001", "UserName=alice", "StatusMark=Draft",
                "DocNo\tDrawNo\tRev", "D-100\tDR-100\tA", "[Draws]", "StructName=EBomDraws", "Component\tSuffix", "C-100\tA,B", "C-200", "C-300");
            Assert.Equal(1, rawData.Split('\n').Count(l => l.Trim() == "[Title1]"));
            Assert.Single((List<string>)_addin.SharedVariables["CreateGenFiles"], classFile);
        }

        [Fact]
        public void SettingsWithoutFileSaveWriteTheFilesBesideTheWorkbook()
        {
            // With no FileSave setting, the files are written into the workbook's own folder.
            ChangeConfig(c => ((JObject)c["Setting"]).Remove("FileSave"));
            Save();
            Assert.True(File.Exists(Path.Combine(_dir, "EBom100.vb")));
            Assert.Contains("[Draws]", File.ReadAllText(Path.Combine(_dir, "EBom.rawdata.txt")));
        }

        [Fact]
        public void SheetWithoutTitleExpandsAndUploadsTheStructure()
        {
            // With the Title range removed from the config, the save still expands and all 9 items
            // are uploaded.
            ChangeConfig(c => c["Ranges"].First(r => (string)r["RangeFullInfo"]["FindName"] == "Title").Remove());
            Assert.Equal(1, Save().Expand);
            Assert.Equal(9, Stored().Single().Items.Count);
        }

        [Theory]
        [InlineData(467, true)]
        [InlineData((int)CurrentAddInFunction.EBOMBrowse, false)]
        public void OnlyKinds466And467WriteTheFilterDllText(int kindType, bool written)
        {
            ChangeConfig(c =>
            {
                c["KindType"] = kindType;
                c["FilterDll"] = "Filter code";
            });
            Save();
            var filter = Path.Combine(OutDir, "EBom100.Filter.vb");
            Assert.Equal(written, File.Exists(filter));
            if (written) Assert.Equal("Filter code", File.ReadAllText(filter));
            // The generated-files entry is expected only when no filter file was written.
            Assert.Equal(!written, _addin.SharedVariables.ContainsKey("CreateGenFiles"));
        }

        [Fact]
        public void EntityMessageStopsTheSaveBeforeAnythingIsWritten()
        {
            var ex = Assert.Throws<Exception>(() => Save("bad-qty.xlsx"));
            // The entity message from the unconvertible Qty becomes an exception naming the range,
            // row and column, thrown before any output or upload.
            Assert.Equal("Range PartInfo, row 5, column Qty: 'two' is not a valid Double.", ex.Message);
            Assert.False(Directory.Exists(OutDir));
            Assert.Empty(Stored());
        }

        [Fact]
        public void PartNumberTypeDecidesHowTheStructureIsUploaded()
        {
            File.WriteAllText(Path.Combine(_dir, "platform", "StandardParts.json"), JsonConvert.SerializeObject(
                new[] { "P-101", "P-102", "P-103", "P-201", "P-202", "P-301" }.Select(n => new StandardPartDto { PartNumber = n, Description = "std " + n })));
            // When a current document is set, the expected upload has no standard part on any
            // item.
            _addin.CurrentDocumentInfo = new DocumentInfoDto { Number = "CURRENT" };
            Save("non-part-number.xlsx");
            Assert.All(Stored().Single().Items, i => Assert.Null(i.StandardPart));

            _addin.CurrentDocumentInfo = null;
            // Without a current document, Expand is 0 and this save adds two structures: the first
            // links some items to standard parts, and the second carries EbomType "M" with the
            // same number of items.
            Assert.Equal(0, Save("non-part-number.xlsx").Expand);
            var stored = Stored();
            Assert.Equal(3, stored.Count);
            Assert.Null(stored[1].Items.Single(i => i.Number == "P-201").StandardPart);
            Assert.Equal("std P-101", stored[1].Items.Single(i => i.Number == "P-101").StandardPart.Description);
            Assert.Equal(new[] { "D-100", "A", "M" }, new[] { stored[2].DocumentInfo.Number, stored[2].DocumentInfo.Revision, stored[2].DocumentInfo.EbomType });
            Assert.Equal(stored[1].Items.Count, stored[2].Items.Count);

            // A workbook with an unrecognized part number type adds one structure whose EbomType
            // stays null.
            Save("unknown-part-number-type.xlsx");
            Assert.Equal(4, Stored().Count);
            Assert.Null(Stored()[3].DocumentInfo.EbomType);
        }

        [Fact]
        public void UpdateCommandImportsTheSnapshot()
        {
            // The update command uploads the structure but writes no output folder.
            _addin.UpdatePartDb(Copy("EBom.xlsx"), _config);
            Assert.Equal(9, Stored().Single().Items.Count);
            Assert.False(Directory.Exists(OutDir));
        }

        [Fact]
        public void FileTypeOutsideTheEbomTypesIsRefused()
        {
            // A file type outside the EBom types throws before any output is written.
            ChangeConfig(c => c["FileType"] = "TopEbom");
            Assert.Throws<Exception>(() => Save());
            Assert.False(Directory.Exists(OutDir));
        }
    }
}
