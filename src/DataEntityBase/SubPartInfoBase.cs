using System.Collections.Generic;
using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    /// <summary>
    /// A sub-part row and the entities of the ranges attached to it, by range name.
    /// </summary>
    public class SubPartInfoBase : EntityBase
    {
        public Dictionary<string, ConfigableEntity> DataConfigableRang { get; set; } = new Dictionary<string, ConfigableEntity>();
    }
}
