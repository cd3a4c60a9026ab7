using System;
using System.Collections.Generic;

namespace Jalnovik.EDS.ExcelAddIn.Core.Utils
{
    /// <summary>
    /// Parses the add-in's own short text formats.
    /// </summary>
    public static class SerializationHelper
    {
        /// <summary>
        /// "L>V:Length,W>10" with separators "," and ">" gives L → V:Length and W → 10.
        /// </summary>
        public static Dictionary<string, string> ParseParaTo(string text, string pairSeparator, string keySeparator)
        {
            var result = new Dictionary<string, string>();
            foreach (var pair in text.Split(new[] { pairSeparator }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = pair.Split(new[] { keySeparator }, 2, StringSplitOptions.None);
                result[parts[0].Trim()] = parts.Length > 1 ? parts[1].Trim() : "";
            }
            return result;
        }
    }
}
