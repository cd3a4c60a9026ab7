using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.DataEntity
{
    /// <summary>
    /// A component record of a BOM table, as the raw data file saves it.
    /// </summary>
    public class DataTableComponentInfoBase : EntityBase
    {
    }
}
