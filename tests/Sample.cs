using System;
using System.IO;
using Microsoft.Office.Interop.Excel;
using Velririx.EDS.EPD.File.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EBomAddIn.Tests
{
    /// <summary>
    /// Opens the sample workbook, or one of its copies changed by hand, and loads the config for it.
    /// </summary>
    public static class Sample
    {
        public static string PathOf(string file)
        {
            return Path.Combine(AppContext.BaseDirectory, file);
        }

        public static Workbook Open(string workbook = "EBom.xlsx")
        {
            return Workbook.Open(PathOf(workbook));
        }

        public static FileData Load(string workbook = "EBom.xlsx")
        {
            return FileData.Load(PathOf("Config/EBom.config.json"), Open(workbook));
        }

        /// <summary>
        /// Asserts that the lines stand in the code in that order.
        /// </summary>
        public static void AssertInOrder(string code, params string[] lines)
        {
            var at = 0;
            foreach (var line in lines)
            {
                var next = code.IndexOf(line, at, StringComparison.Ordinal);
                Assert.True(next >= 0, "missing after position " + at + ": " + line + "\n" + code);
                at = next + line.Length;
            }
        }
    }
}
