using System.Collections.Generic;
using System.Drawing;
using Jalnovik.EDS.ExcelAddIn.ErrorMange;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// One entity read from a range: its cell texts by column name, its first (X) and last (Y)
    /// row, and what is wrong with it, if anything.
    /// </summary>
    public class EntityBase
    {
        public Dictionary<string, string> Data { get; set; } = new Dictionary<string, string>();

        public Point RowRange { get; set; }

        public ErrorMessage Message { get; set; }
    }
}
