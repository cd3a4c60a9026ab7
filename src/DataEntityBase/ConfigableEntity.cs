using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    /// <summary>
    /// A row of a configured range whose columns are known only from its configuration.
    /// </summary>
    public class ConfigableEntity : EntityBase
    {
    }
}
