using System.Collections.Generic;
using System.Linq;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Core.Global
{
    /// <summary>
    /// Helpers shared by the add-in's commands.
    /// </summary>
    public static class CommonMothed
    {
        /// <summary>
        /// The name of the first range of each FindName that has one, by FindName.
        /// </summary>
        public static Dictionary<string, string> GetFixedName(string[] findNames, int fileType, List<EpdRangeInfoDto> configs)
        {
            var names = new Dictionary<string, string>();
            foreach (var findName in findNames)
            {
                var config = configs.FirstOrDefault(c => c.RangeFullInfo.FindName == findName);
                if (config != null) names[findName] = config.RangeFullInfo.Name;
            }
            return names;
        }
    }
}
