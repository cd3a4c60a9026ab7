// Stand-in for Excel's workbook (the host program is not rebuilt): it loads a real .xlsx
// through ExcelDataReader and keeps its cell values, sheet by sheet.
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// An open workbook: its name, full path and worksheets by name.
    /// </summary>
    public class Workbook
    {
        public string Name { get; private set; }

        public string FullName { get; private set; }

        public Dictionary<string, Worksheet> Worksheets { get; } = new Dictionary<string, Worksheet>();

        /// <summary>
        /// Reads every sheet of the file at path.
        /// </summary>
        public static Workbook Open(string path)
        {
            var workbook = new Workbook { FullName = Path.GetFullPath(path), Name = Path.GetFileName(path) };
            using (var stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        for (int i = 0; i < values.Length; i++) values[i] = reader.GetValue(i);
                        rows.Add(values);
                    }
                    workbook.Worksheets[reader.Name] = new Worksheet(reader.Name, rows);
                } while (reader.NextResult());
            }
            return workbook;
        }
    }
}
