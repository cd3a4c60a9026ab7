using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    /// <summary>
    /// One input parameter of the generated class and its default value.
    /// </summary>
    public class InputParameterEntity : EntityBase
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
