/*
 * Wraps an entity's statements in If Condition Then when its Condition cell has text, by pointing
 * OwnerFunction.Body at the new If while the base compile runs.
 */
namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Compiles an entity like CompileEntityBase, inside If Condition Then when its Condition
    /// column is filled.
    /// </summary>
    public class CompileForConditon<T> : CompileEntityBase<T> where T : EntityBase
    {
        public CompileForConditon(string rangeName)
            : base(rangeName)
        {
        }

        public override void Compile(T entity)
        {
            string condition;
            // A missing or empty Condition compiles straight into the current body.
            if (!entity.Data.TryGetValue("Condition", out condition) || string.IsNullOrEmpty(condition))
            {
                base.Compile(entity);
                return;
            }
            var body = OwnerFunction.Body;
            var ifStmt = new VBIf { LogicExpression = new VBLogicTextFactor(condition) };
            body.AddStatement(ifStmt);
            OwnerFunction.Body = ifStmt;
            try
            {
                base.Compile(entity);
            }
            finally
            {
                // Restored even when compiling throws, so later entities are not written inside
                // this If.
                OwnerFunction.Body = body;
            }
        }
    }
}
