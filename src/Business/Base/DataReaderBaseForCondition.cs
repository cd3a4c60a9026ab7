using System.Collections.Generic;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Reads like DataReaderBase, and also starts a new entity on a row whose Condition column is
    /// filled, so alternatives listed under conditions each become an entity.
    /// </summary>
    public class DataReaderBaseForCondition<T> : DataReaderBase<T> where T : EntityBase, new()
    {
        public DataReaderBaseForCondition(EpdRangeInfoDto config)
            : base(config)
        {
        }

        protected override bool StartsEntity(Dictionary<string, string> texts)
        {
            string condition;
            return base.StartsEntity(texts) || (texts.TryGetValue("Condition", out condition) && !string.IsNullOrEmpty(condition));
        }
    }
}
