using System.Collections.Generic;
using System.Linq;
using Jalnovik.EGI.PlatformService.Contract.Dto;
using Velririx.EDS.EPD.File.Data;

namespace Jalnovik.EDS.ExcelAddIn.BLL
{
    /// <summary>
    /// Gives the entity list of a range by name, from the cache of lists read so far.
    /// </summary>
    public class ExcelEntityRead
    {
        private readonly List<EpdRangeInfoDto> _configs;
        private readonly Dictionary<string, object> _cache;

        public ExcelEntityRead(List<EpdRangeInfoDto> configs, Dictionary<string, object> cache)
        {
            _configs = configs;
            _cache = cache;
        }

        public object GetDataEntity(string rangeName)
        {
            object list;
            return _cache.TryGetValue(rangeName, out list) ? list : FileData.Instance.GetEntityList(_configs.First(c => c.RangeFullInfo.Name == rangeName));
        }
    }
}
