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
    }
}
