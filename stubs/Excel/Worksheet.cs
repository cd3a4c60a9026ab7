// Stand-in for Excel's worksheet (the host program is not rebuilt): the cell values read
// from the file, addressed as Excel does by 1-based row and column.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// One sheet's cell values; a cell outside the used area, or inside a merged area other
    /// than its first cell, is null.
    /// </summary>
    public class Worksheet
    {
        private readonly List<object[]> _rows;

        public Worksheet(string name, List<object[]> rows)
        {
            Name = name;
            _rows = rows;
        }

        public string Name { get; private set; }

        public object this[int row, int column]
        {
            get
            {
                if (row < 1 || row > _rows.Count || column < 1 || column > _rows[row - 1].Length) return null;
                return _rows[row - 1][column - 1];
            }
        }
    }
}
