using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
    /// <summary>
    /// One internal parameter of the generated class and its initial value.
    /// </summary>
    public class InternalParameterEntity : EntityBase
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
