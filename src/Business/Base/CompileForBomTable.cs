using Jalnovik.EDS.ExcelAddIn.Business.Base.CompileBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Makes the write-back function FunctionName, which assigns the row's member columns to the
    /// BOM item and returns it, and calls it from OwnerFunction.
    /// </summary>
    public class CompileForBomTable<T> : CompileEntityBase<T> where T : EntityBase
    {
        public CompileForBomTable(string rangeName)
            : base(rangeName)
        {
        }

        public VariableList VariableList { get; set; }
        public string FunctionName { get; set; }
        public XResultCompileResult<T> ResultCompiler { get; set; }
        public VBClass OwnerClass { get; set; }
        public TableOfPartInfoComputeResultParser ReturnValueParser { get; set; }

        /// <summary>
        /// Whether the call is made for its effect alone, without taking the BOM item it returns.
        /// </summary>
        public bool NoRet { get; set; }

        public override void Compile(T entity)
        {
            var owner = OwnerFunction;
            var function = ResultCompiler.CreateFunction(FunctionName);
            OwnerFunction = function;
            try
            {
                base.Compile(entity);
            }
            finally
            {
                OwnerFunction = owner;
            }
            function.AddStatement(new VBReturnStatement(BomVariable.Name));
            OwnerClass.AddFucntion(function);
            var call = function.GenCallString();
            owner.AddStatement(new VBStatementConst(NoRet ? call : VBCodeGenMisc.Assigment(BomVariable.Name, call)));
        }

        protected override string ValueText(string text)
        {
            return ReturnValueParser.Parse(text, VariableList);
        }
    }
}
