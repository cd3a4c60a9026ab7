using System;
using System.IO;
using Jalnovik.EDS.ExcelAddIn;
using Jalnovik.EDS.ExcelAddIn.Core.Global;
using Microsoft.Office.Interop.Excel;
using Velririx.EDS.Services.PlatformClient;

namespace EBomExample
{
    /// <summary>
    /// Example WORKBOOK [USER] [PART-NUMBER] [--update]: opens the workbook as Excel would, runs the
    /// EBOM save command (or, with --update, the part database update) with the add-in's config
    /// file, and prints what came back.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Example WORKBOOK [USER] [PART-NUMBER] [--update]");
                return 2;
            }
            var role = new RoleEnvironment { UserName = args.Length > 1 ? args[1] : Environment.UserName, PartNumber = args.Length > 2 ? args[2] : "" };
            var addin = new AddinModule(role);
            var config = Path.Combine(AppContext.BaseDirectory, "Config", "EBom.config.json");
            try
            {
                var workbook = Workbook.Open(args[0]);
                if (Array.IndexOf(args, "--update") >= 0)
                {
                    addin.UpdatePartDb(workbook, config);
                }
                else
                {
                    var manager = addin.SaveEBom(workbook, config).CompileManager;
                    foreach (var file in manager.CallResult.CriticalFiles) Console.WriteLine("Written: " + file.FullName);
                    Console.WriteLine("Expand: " + manager.Expand);
                }
                Console.WriteLine("Uploaded to: " + ((FilePlatformService)addin.DbProvider).StructuresFile);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }
    }
}
