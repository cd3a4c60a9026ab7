namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// A variable of the generated code; InitialValue is a VB expression, or null.
    /// </summary>
    public class VBVariable
    {
        public VBVariable(string name, DataType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; set; }

        public DataType Type { get; set; }

        public string InitialValue { get; set; }

        public string GetProperty(string property)
        {
            return Name + "." + property;
        }

        /// <summary>
        /// The name, qualified with Me when it is a member of the generated class.
        /// </summary>
        public string GetFullName(bool isMember)
        {
            return isMember ? "Me." + Name : Name;
        }
    }
}
