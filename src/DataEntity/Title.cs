using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.DataEntity
{
    /// <summary>
    /// The title record of a sheet, as the raw data file saves it.
    /// </summary>
    public class Title : EntityBase
    {
    }
}
