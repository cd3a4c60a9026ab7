using System.Collections.Generic;
using System.IO;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base.CompileBase
{
    /// <summary>
    /// What writing the generated files gave: the files.
    /// </summary>
    public class CallResult
    {
        public List<FileInfo> CriticalFiles { get; set; } = new List<FileInfo>();
    }
}
