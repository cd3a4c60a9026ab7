namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// A VB class type, which can be created with New.
    /// </summary>
    public class ClassType : DataType
    {
        public ClassType(string name)
            : base(name)
        {
        }

        public string NewInstance()
        {
            return "New " + Name + "()";
        }
    }
}
