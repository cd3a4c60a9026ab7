/*
 * Builds the members of a generated VB class for derived compilers, whose Compile decides which
 * helpers run and in what order. Initialize must come first. It names the class after CANo, hands
 * AllVariables to the class and records the input parameters that GenSetInputParameterFunc reads
 * later. Each helper appends a function to ClassObject through AddFunction, so functions appear in
 * call order. GenOutputProertyListFunction and SaveAllParaList read AllVariables, so they see only
 * the variables added before they run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.Business.Base.CompileBase;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EDS.ExcelAddIn.PublicDataEntities;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Builds a generated VB class; holds the class and the generators that its compilers share.
    /// </summary>
    public abstract class CompilerBase
    {
        /// <summary>
        /// Starts empty so GenSetInputParameterFunc emits a function without statements when no
        /// input parameters were ever supplied.
        /// </summary>
        private List<InputParameterEntity> _inputParameters = new List<InputParameterEntity>();

        public VBClass ClassObject { get; set; }
        public FileTypeFlag FileType { get; set; }
        public bool IsBlock { get; set; }
        public string CANo { get; set; }
        public List<EpdRangeInfoDto> RangeConfigList { get; set; }
        public List<DBPropertyInfo> DbPropertyList { get; set; }
        public VariableList AllVariables { get; } = new VariableList();

        /// <summary>
        /// Returns the generated code.
        /// </summary>
        public abstract string Compile();

        /// <summary>
        /// Names the class after CANo and declares the input and internal parameters as its
        /// variables.
        /// </summary>
        protected void Initialize(ICADEntity entity)
        {
            ClassObject.Name = CANo;
            ClassObject.Variables = AllVariables;
            // A null list keeps the current one, which is empty unless an earlier Initialize call
            // stored parameters.
            _inputParameters = entity.InputParameters ?? _inputParameters;
            // Input parameters come before internal ones, and a null internal list counts as
            // empty; every parameter becomes a variable typed Object.
            foreach (var p in _inputParameters.Select(p => Tuple.Create(p.Name, p.Value))
                .Concat((entity.InternalParameters ?? new List<InternalParameterEntity>()).Select(p => Tuple.Create(p.Name, p.Value))))
            {
                double number;
                // Values that parse as invariant-culture numbers, such as "2.5" or "1e3", become
                // the bare initial value; anything else, such as "2,5" or "abc", is written as a
                // string literal.
                var isNumber = double.TryParse(p.Item2, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
                AllVariables.Add(new VBVariable(p.Item1, new ClassType("Object")) { InitialValue = isNumber ? p.Item2 : VBCodeGenMisc.StringLiteral(p.Item2) });
            }
        }

        /// <summary>
        /// SetInputParameter(paras) sets each input parameter from the values handed in.
        /// </summary>
        protected void GenSetInputParameterFunc()
        {
            var function = AddFunction("SetInputParameter", true);
            function.AddParameter(new VBFunctionParam(new VBVariable("paras", new ClassType("Dictionary(Of String, Object)"))));
            foreach (var p in _inputParameters)
            {
                // Each parameter is set only if the caller passed it, e.g. for Width: If
                // paras.ContainsKey("Width") Then Width = paras("Width"); otherwise it keeps the
                // initial value from Initialize.
                var ifStmt = new VBIf { LogicExpression = new VBLogicTextFactor(string.Format("paras.ContainsKey({0})", VBCodeGenMisc.StringLiteral(p.Name))) };
                ifStmt.AddStatement(new VBStatementConst(VBCodeGenMisc.Assigment(p.Name, string.Format("paras({0})", VBCodeGenMisc.StringLiteral(p.Name)))));
                function.AddStatement(ifStmt);
            }
        }

        /// <summary>
        /// ComputeXYTable adds each point to its XY table.
        /// </summary>
        protected VBFunction CompileXYTable(List<XYTableEntity> points)
        {
            var function = AddFunction("ComputeXYTable", false);
            foreach (var p in points)
            {
                // One AddXYPoint call per point: the table name is quoted, while X and Y are
                // inserted as they format.
                function.AddStatement(new VBStatementConst(string.Format("AddXYPoint({0}, {1}, {2})", VBCodeGenMisc.StringLiteral(p.Name), p.X, p.Y)));
            }
            return function;
        }

        /// <summary>
        /// ComputeFormula sets each formula's property to its expression, in order.
        /// </summary>
        protected VBFunction CompileFormula(List<FormulaEntity> formulas)
        {
            var function = AddFunction("ComputeFormula", false);
            foreach (var f in formulas)
            {
                // Statements follow the list order, so in the generated code each formula is
                // assigned after the ones listed before it.
                function.AddStatement(new VBStatementConst(VBCodeGenMisc.Assigment(f.PropertyName, f.FormulaDetailLinkupValue)));
            }
            return function;
        }

        /// <summary>
        /// ComputInternalPara calls the given functions in order.
        /// </summary>
        protected void GenComputInternalPara(VBFunction[] functions)
        {
            var function = AddFunction("ComputInternalPara", true);
            // Null entries are skipped; the rest are called in array order.
            foreach (var f in functions.Where(f => f != null)) function.AddStatement(f.GenCallStatement());
        }

        /// <summary>
        /// Saves every variable's value from the given function.
        /// </summary>
        protected void SaveAllParaList(VBFunction function)
        {
            foreach (var v in AllVariables)
            {
                // One call per variable, with the name quoted and the value passed by identifier,
                // e.g. SaveParaValue("Width", Width).
                function.AddStatement(new VBStatementConst(string.Format("SaveParaValue({0}, {1})", VBCodeGenMisc.StringLiteral(v.Name), v.Name)));
            }
        }

        /// <summary>
        /// GetOutputPropertyList gives each DB property the variable of its name, else Nothing.
        /// </summary>
        protected void GenOutputProertyListFunction()
        {
            // A null DbPropertyList yields a function returning an empty dictionary; a property
            // without a variable of the same name maps to Nothing, so only declared variables are
            // referenced.
            GenDictionaryFunction("GetOutputPropertyList", "Object", (DbPropertyList ?? new List<DBPropertyInfo>())
                .Select(p => new KeyValuePair<string, string>(p.Name, AllVariables.Contains(p.Name) ? p.Name : "Nothing")));
        }

        /// <summary>
        /// GetCADInfo gives the values of each CAD title and of its commands, keyed CadType.kind.column.
        /// </summary>
        protected void GenCADInfo(Dictionary<CADTitleInfo, IDictionary<string, CADCommandInfo>> cadInfo)
        {
            var entries = new List<KeyValuePair<string, string>>();
            foreach (var title in cadInfo)
            {
                // Keys join CadType, a kind and the column: title columns come under "Title", e.g.
                // DWG.Title.Scale, and each command's columns under the command key, e.g.
                // DWG.Plan.Scale; commands with a null value are skipped.
                entries.AddRange(CadEntries(title.Key.CadType + ".Title.", title.Key));
                foreach (var command in title.Value.Where(c => c.Value != null))
                {
                    entries.AddRange(CadEntries(title.Key.CadType + "." + command.Key + ".", command.Value));
                }
            }
            // Equal keys are each assigned in the generated code, so the later assignment
            // overwrites the earlier one at run time.
            GenDictionaryFunction("GetCADInfo", "String", entries);
        }

        protected void GenCADTitleInfo(CADTitleInfo title)
        {
            GenOutputCADProertyFunction("GetCADTitleInfo", title);
        }

        /// <summary>
        /// A function of that name giving the entity's values; nothing for null.
        /// </summary>
        protected void GenOutputCADProertyFunction(string name, EntityBase entity)
        {
            // With a null entity no function is added at all, so the generated class lacks this
            // member.
            if (entity != null) GenDictionaryFunction(name, "String", CadEntries("", entity));
        }

        public EpdRangeInfoDto GetRangeConfigByFindName(string findName)
        {
            return RangeConfigList.FirstOrDefault(c => c.RangeFullInfo.FindName == findName);
        }

        /// <summary>
        /// Rows that share a key must agree in every member column.
        /// </summary>
        protected void CompilePropParamCheck(EpdRangeInfoDto range, IEnumerable<EntityBase> rows, KeyValuePair<string, VBFunction> item)
        {
            foreach (var column in range.RangeFullInfo.Columns.Where(c => !string.IsNullOrEmpty(c.BomMember)))
            {
                // Values are compared with Distinct's default equality, one member column at a
                // time; e.g. two rows of the same key holding M8 and M10 in one member column
                // throw, naming the range, the key and the column.
                if (rows.Select(r => new CompileAttribute(column).FetchValue(r)).Distinct().Count() > 1)
                {
                    throw new Exception(string.Format("Range {0}: the rows of {1} differ in {2}.", range.RangeFullInfo.Name, item.Key, column.Name));
                }
            }
        }

        /// <summary>
        /// Adds the attached ranges' values to the BOM item.
        /// </summary>
        protected void CompileBomAssociateRange(Dictionary<string, ConfigableEntity> ranges, VBFunction function)
        {
            // Every non-empty cell of every attached range becomes one AddItem statement, with
            // both the column key and the value quoted; a fresh VBBomItem only formats the text.
            foreach (var value in ranges.Values.SelectMany(e => e.Data).Where(d => !string.IsNullOrEmpty(d.Value)))
            {
                function.AddStatement(new VBStatementConst(new VBBomItem().AddItem(VBCodeGenMisc.StringLiteral(value.Key), VBCodeGenMisc.StringLiteral(value.Value))));
            }
        }

        private VBFunction AddFunction(string name, bool isOverride)
        {
            // Helpers add Subs by default; isOverride marks the generated member as an override,
            // as SetInputParameter and ComputInternalPara request.
            var function = new VBFunction(name) { IsSub = true, IsPublic = true, IsOverride = isOverride };
            ClassObject.AddFucntion(function);
            return function;
        }

        private static IEnumerable<KeyValuePair<string, string>> CadEntries(string prefix, EntityBase entity)
        {
            // Values are quoted here because GenDictionaryFunction inserts entry values as they
            // stand.
            return entity.Data.Select(d => new KeyValuePair<string, string>(prefix + d.Key, VBCodeGenMisc.StringLiteral(d.Value)));
        }

        private void GenDictionaryFunction(string name, string valueType, IEnumerable<KeyValuePair<string, string>> entries)
        {
            var function = AddFunction(name, false);
            // Made a Function because it returns the dictionary built in its body.
            function.IsSub = false;
            var result = new VBLocalVariablaDeclare { Data = new VBVariable("result", new ClassType(string.Format("Dictionary(Of String, {0})", valueType))) };
            result.InitialValue = ((ClassType)result.Data.Type).NewInstance();
            function.ReturnType = result.Data.Type;
            function.AddStatement(result);
            foreach (var entry in entries)
            {
                // Each entry becomes result("key") = value; values are already VB expressions such
                // as literals or variable names, so they are not quoted again.
                function.AddStatement(new VBStatementConst(VBCodeGenMisc.Assigment(string.Format("result({0})", VBCodeGenMisc.StringLiteral(entry.Key)), entry.Value)));
            }
            function.AddStatement(new VBReturnStatement("result"));
        }
    }
}
