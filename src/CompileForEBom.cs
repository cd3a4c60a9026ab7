/*
 * Builds the source of a VB run-item class from the parsed EBom workbook entity held in ExcelData.
 * Compile first creates the class shell and the overriding SelectSubPart sub, then initializes the
 * base from ExcelData and appends the parameter, XY-table, formula, BOM-table, output-property and
 * CAD-data functions before returning the class code. The order matters: CreateClass must run
 * before anything adds functions to ClassObject, and CreateOverridesFunction must run before
 * SaveAllParaList and CompileEBomTable, which both use FunSelectSubPart. CompileEBomTable emits
 * ComputePNO, one function per part-number branch and nested part-item functions, and each of
 * these fills BOM items through CompileEBomPartInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.DataEntity.EBom;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EDS.ExcelAddIn.Core;
using Jalnovik.EGI.PlatformService.Contract.Dto;
using Jalnovik.EDS.ExcelAddIn.Core.Models;
using Jalnovik.EDS.ExcelAddIn.Core.Utils;

namespace Jalnovik.EDS.ExcelAddIn.Business.EBOM
{
    public class CompileForEBom : CompilerBase
    {
        /// <summary>
        /// Gets or sets the excel data.
        /// </summary>
        /// <value>
        /// The excel data.
        /// </value>
        public EBomSingleEntity ExcelData { get; set; }

        /// <summary>
        /// Gets or sets the fun select sub part.
        /// </summary>
        /// <value>
        /// The fun select sub part.
        /// </value>
        private VBFunction FunSelectSubPart { get; set; }

        /// <summary>
        /// Gets or sets the fun combine.
        /// </summary>
        /// <value>
        /// The fun combine.
        /// </value>
        private VBFunction FunCombine { get; set; }

        /// <summary>
        /// 是否编译成功
        /// </summary>
        public bool IsOK { get; set; }

        /// <summary>
        /// Compiles this instance.
        /// </summary>
        /// <returns>return code.</returns>
        public override string Compile()
        {
            // 生成头部
            this.CreateClass();
            // 生成重载方法
            this.CreateOverridesFunction();

            // Runs after CreateClass and CreateOverridesFunction, so ClassObject and SelectSubPart
            // already exist when the base class initializes from the workbook entity.
            this.Initialize(this.ExcelData);

            this.GenSetInputParameterFunc();

            ////创建XYTable 坐标方法
            VBFunction xyTableFunction = CompileXYTable(this.ExcelData.XyTableEntities);

            ////解析公式
            if (this.ExcelData.Formulas != null && this.ExcelData.Formulas.Count > 0)
            {
                // The XY-table function and the formula function are handed to
                // GenComputInternalPara together, and only when at least one formula exists; with
                // no formulas the XY-table function is built but not passed on here.
                var f = CompileFormula(this.ExcelData.Formulas);
                GenComputInternalPara(new[] { xyTableFunction, f });
            }
            // Receives SelectSubPart before CompileEBomTable, which later appends part-number
            // selection code to the same function body.
            SaveAllParaList(this.FunSelectSubPart);
            if (this.ExcelData.BomTableEntitys != null)
            {
                CompileEBomTable(this.ExcelData.BomTableEntitys);
            }
            this.GenOutputProertyListFunction();

            // With a list of CAD title entries, each title is paired with the CAD data of the same
            // CadType; otherwise the single title and the four single CAD entities are emitted by
            // name.
            if (ExcelData.CADTitleInfos != null && ExcelData.CADTitleInfos.Count > 0)
            {
                var cadInfo =
                    new Dictionary
                        <CADTitleInfo, IDictionary<string, CADCommandInfo>>();
                // 根据TitleInfo分组
                foreach (var cadTitleInfo in this.ExcelData.CADTitleInfos)
                {
                    // Keys name the four CAD list sections. FirstOrDefault takes the first entry
                    // whose CadType matches, and if none matches the key holds null.
                    var dict = new Dictionary<string, CADCommandInfo>();
                    //合并CAD属性数据和尺寸数据
                    dict["CADPropertyDataList"] =
                        ExcelData.CADPropertyInfos.FirstOrDefault(
                            o => o.CadType == cadTitleInfo.CadType);
                    dict["CADDimensionsList"] = ExcelData.CADDimensionsInfos.FirstOrDefault(
                            o => o.CadType == cadTitleInfo.CadType); dict["CADChildStatusDataList"] = ExcelData.CADChildStatusInfos.FirstOrDefault(
                            o => o.CadType == cadTitleInfo.CadType); dict["CADFeatureDataList"] = ExcelData.CADFeatureInfos.FirstOrDefault(
                            o => o.CadType == cadTitleInfo.CadType);
                    // Titles are the dictionary keys, so a second entry that equals an earlier
                    // title overwrites that earlier grouping.
                    cadInfo[cadTitleInfo] = dict;
                }
                GenCADInfo(cadInfo);
            }
            else
            {
                //目前只有eBom需要生成CAD数据
                GenCADTitleInfo(this.ExcelData.CADTitleInfo);
                // Each call emits one getter function, named by its first argument, for one CAD
                // entity.
                GenOutputCADProertyFunction("GetCADPropertyDataList", this.ExcelData.CADPropertyInfo);
                GenOutputCADProertyFunction("GetCADDimensionsList", this.ExcelData.CADDimensionsInfo);
                GenOutputCADProertyFunction("GetCADChildStatusDataList", this.ExcelData.CADChildStatusInfo);
                GenOutputCADProertyFunction("GetCADFeatureDataList", this.ExcelData.CADFeatureInfo);
            }
            return this.ClassObject.GenCode();
        }
        /// <summary>
        /// 生成EBom表的节点选择逻辑
        /// </summary>
        /// <param name="listEnt">list of data entity base.</param>
        public void CompileEBomTable(List<TableComponentInfo> listEnt)
        {
            // The "Table" range supplies the range name that is used in the generated function
            // names, the annotations and the sub-compilers below.
            var rg = this.GetRangeConfigByFindName("Table");
            // When a title exists, at least one of DocumentNo and DrawingNo must be non-blank, or
            // a localized error is thrown. When Title is null there is no check and no table code
            // is generated at all.
            if (this.ExcelData.Title != null && string.IsNullOrWhiteSpace(ExcelData.Title.DocumentNo) && string.IsNullOrWhiteSpace(ExcelData.Title.DrawingNo))
            {
                throw new Exception(Velririx.EDS.ExcelAddIn.LanguagePackage.LanguageHelper.GetString("TitleRangeEBOMNoNotAllowEmpty"));
            }
            //生成SelectSubPart中的图号改变部分
            if (this.ExcelData.Title != null)
            {
                #region ComputePNO

                // ComputePNO is a public overriding Sub added to the class; EBomComputePNO fills
                // its body from the table rows.
                VBFunction computePnoFun = new VBFunction("ComputePNO");
                computePnoFun.IsOverride = true;
                computePnoFun.IsPublic = true;
                computePnoFun.IsSub = true;
                ClassObject.AddFucntion(computePnoFun);
                // DocumentNo takes precedence and DrawingNo is the fallback. For example,
                // DocumentNo " " with DrawingNo "D1" gives "D1".
                var titleNo = string.IsNullOrWhiteSpace(ExcelData.Title.DocumentNo) ? ExcelData.Title.DrawingNo : ExcelData.Title.DocumentNo;
                new EBomComputePNO(titleNo, rg.RangeFullInfo.Name, this, SystemVariableList.GetPartNumber(), FileType).Compile(listEnt, computePnoFun.Body);
                #endregion

                // The selector uses the same title number and falls back to the non-standard
                // no-match code when no row applies.
                var selector = new EBomTablePartNoCompile(string.IsNullOrWhiteSpace(ExcelData.Title.DocumentNo) ? ExcelData.Title.DrawingNo : ExcelData.Title.DocumentNo, rg.RangeFullInfo.Name, BomBaseNonStandardCodeConst.UNSTANDARD_PARTNO_NOMATCH, FileType);
                selector.CodeBuilder = this;
                selector.FunPrefix = "SelectPartNo";
                selector.PartNumber = SystemVariableList.GetPartNumber();
                // Writes the branch selection into the SelectSubPart body and returns the branch
                // key mapped to the function created for that branch.
                var dicPartChanges = selector.Compile(listEnt, this.FunSelectSubPart.Body);

                //包括零组件信息
                var rgp = this.GetRangeConfigByFindName("PartInfo");

                // These two objects are shared by every branch and are used only to produce the
                // text for the item variable name, for creating a new BOM item and for adding it.
                VBBom bPII = new VBBom();
                VBBomItem biPII = new VBBomItem();

                foreach (var item in dicPartChanges)
                {
                    this.ClassObject.AddFucntion(item.Value);
                    // Gathers the rows whose IfElseKey value equals this branch key. The first of
                    // them, tcis[0], stands for the branch in the annotation, the entity compile
                    // and the part-info grouping.
                    var tcis = listEnt.Where(component => selector.IfElseKey.FetchValue(component) as string == item.Key).ToList();
                    //添加注释
                    item.Value.Annotation =
                        new VBStatementAnnotation(
                            new GenAnnotationInfoForEntity(
                                rg.RangeFullInfo.Name,
                                tcis[0]).GenAnnotation());
                    // Compiles the representative row into the branch function, using a fresh
                    // VBBom.
                    var cetp = new CompileEntityBase<TableComponentInfo>(rg.RangeFullInfo.Name);
                    cetp.BomVariable = new VBBom();
                    cetp.OwnerFunction = item.Value;
                    CompilePropParamCheck(
                            rg,
                            tcis,
                            item);
                    cetp.Compile(tcis[0]);
                    // Groups the part infos of the representative row by their "ID" value. The
                    // first row with a given ID creates its group, later rows with the same ID are
                    // already in it, and rows without an "ID" key are left out. For example, IDs
                    // A, B, A give A:[1st, 3rd] and B:[2nd].
                    Dictionary<string, List<SubPartInfoEntity>> pitemFilter = new Dictionary<string, List<SubPartInfoEntity>>();
                    string strid = string.Empty;

                    foreach (SubPartInfoBase spb in tcis[0].PartInfos)
                    {
                        if (spb.Data.TryGetValue("ID", out strid) && !pitemFilter.ContainsKey(strid))
                        {
                            pitemFilter.Add(strid, tcis[0].PartInfos.Where(p => p.Data.ContainsKey("ID") && p.Data["ID"] == strid).Cast<SubPartInfoEntity>().ToList());
                        }
                    }
                    int ApplyToIndex = 0;
                    foreach (KeyValuePair<string, List<SubPartInfoEntity>> kv in pitemFilter)
                    {
                        // Rows that have a material suffix each get their own selection function.
                        // Rows without a suffix (lsv) are emitted inline in the branch function.
                        List<SubPartInfoEntity> ls = kv.Value.Where(p =>
                            {
                                return !string.IsNullOrWhiteSpace(p.MatSuffix);
                            }).ToList<SubPartInfoEntity>();
                        List<SubPartInfoEntity> lsv = kv.Value.Where(p =>
                            {
                                return string.IsNullOrWhiteSpace(p.MatSuffix);
                            }).ToList<SubPartInfoEntity>();
                        if (ls != null && ls.Count > 0)
                        {
                            // Writes the suffix selection into the branch body and returns the
                            // generated functions, which are named with the SelectPartItem prefix.
                            var dicPartInfoChanges = new EBomPartInfoCompile(
                            rgp.RangeFullInfo.Name,
                            BomBaseNonStandardCodeConst.UNSTANDARD_PARTNO_NOMATCH)
                            {
                                FunPrefix = "SelectPartItem",
                                MatSuffix = SystemVariableList.GetMatSuffix()
                            }.Compile(ls,
                                item.Value.Body);
                            // The n-th returned function is paired with ls[n], so the compiler has
                            // to return one entry per suffixed row, in the order of ls.
                            ApplyToIndex = 0;
                            foreach (var partItem in dicPartInfoChanges)
                            {
                                this.ClassObject.AddFucntion(partItem.Value);
                                partItem.Value.Annotation =
                                    new VBStatementAnnotation(
                                        new GenAnnotationInfoForEntity(
                                            rgp.RangeFullInfo.Name,
                                            ls[ApplyToIndex]).GenAnnotation());
                                // Each function creates a new BOM item first, then sets
                                // TempParams, writes back the part info and the associated range,
                                // and only then adds the item to the BOM.
                                partItem.Value.AddStatement(new VBStatementConst(VBCodeGenMisc.Assigment(biPII.GetFullName(true), bPII.NewBomItem())));
                                if (!string.IsNullOrEmpty(ls[ApplyToIndex].ParaTo))
                                {
                                    foreach (KeyValuePair<string, string> kvp in SerializationHelper.ParseParaTo(ls[ApplyToIndex].ParaTo, ",", ">"))
                                    {
                                        // A value prefixed with "V:" is written without the
                                        // prefix, so it becomes a raw expression; any other value
                                        // is written as it is. For example, key "Len" with value
                                        // "V:L1" gives TempParams("Len") = L1.
                                        partItem.Value.AddStatement(new VBStatementConst(biPII.Name + ".TempParams(\"" + kvp.Key + "\") = " + (kvp.Value.StartsWith("V:") ? kvp.Value.Substring(2) : kvp.Value)));
                                    }
                                }
                                //一个替代零组件信息需要生成回写信息
                                this.CompileEBomPartInfo(ls[ApplyToIndex], rgp.RangeFullInfo.Name, partItem.Value);
                                this.CompileBomAssociateRange(ls[ApplyToIndex].DataConfigableRang, partItem.Value);
                                partItem.Value.AddStatement(new VBStatementConst(bPII.AddBomItem()));
                                ApplyToIndex++;
                            }
                        }
                        if (lsv != null && lsv.Count > 0)
                        {
                            foreach (var subPart in lsv)
                            {
                                // The same create, set, write-back and add sequence as above, but
                                // written directly into the branch function, once for each row
                                // without a suffix.
                                item.Value.AddStatement(new VBStatementConst(VBCodeGenMisc.Assigment(biPII.GetFullName(true), bPII.NewBomItem())));
                                if (!string.IsNullOrEmpty(subPart.ParaTo))
                                {
                                    foreach (KeyValuePair<string, string> kvp in SerializationHelper.ParseParaTo(subPart.ParaTo, ",", ">"))
                                    {
                                        item.Value.AddStatement(new VBStatementConst(biPII.Name + ".TempParams(\"" + kvp.Key + "\") = " + (kvp.Value.StartsWith("V:") ? kvp.Value.Substring(2) : kvp.Value)));
                                    }
                                }
                                //一个替代零组件信息需要生成回写信息
                                this.CompileEBomPartInfo(subPart, rgp.RangeFullInfo.Name, item.Value);
                                this.CompileBomAssociateRange(subPart.DataConfigableRang, item.Value);
                                item.Value.AddStatement(new VBStatementConst(bPII.AddBomItem()));
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Compiles one sub-part row into the given function, filling a fresh BOM item variable
        /// through a CompileForBomTable set up with the class, the shared variable list and a
        /// part-info result parser.
        /// </summary>
        private void CompileEBomPartInfo(SubPartInfoEntity drawing, string rangeName, VBFunction ownerFun)
        {
            var drawingInfo = new VBBomItem();
            var ccfdt = new CompileForBomTable<SubPartInfoEntity>(rangeName);
            ccfdt.BomVariable = drawingInfo;
            ccfdt.VariableList = this.AllVariables;
            // The name combines the range and the row span. For example, range "PI" with RowRange
            // (5, 7) gives "SelectPIr5to7".
            ccfdt.FunctionName = string.Format("Select{0}r{1}to{2}",
                rangeName,
                drawing.RowRange.X,
                drawing.RowRange.Y);
            // The result compiler writes into the same BOM item variable that the table compiler
            // fills.
            var driResult = new XResultCompileResult<SubPartInfoEntity>(rangeName);
            driResult.VBBomVariable = drawingInfo;
            ccfdt.ResultCompiler = driResult;
            ccfdt.OwnerClass = this.ClassObject;
            //这两个一定要设。 必须声明为同一个，Function对象的更新不会反映到ClassObject中
            ccfdt.OwnerFunction = ownerFun;
            var driComputer = new TableOfPartInfoComputeResultParser();
            driComputer.RangeName = rangeName;
            ccfdt.ReturnValueParser =
                driComputer;
            // The compile is configured with a return value, which the part-info parser set above
            // reads.
            ccfdt.NoRet = false;
            ccfdt.Compile(drawing);
            ////注释
            if (ccfdt.ResultCompiler != null && ccfdt.ResultCompiler.CreatedFunction != null)
            {
                // The annotation is attached only when the result compiler actually created a
                // function.
                ccfdt.ResultCompiler.CreatedFunction.Annotation = new VBStatementAnnotation(
                    new GenAnnotationInfoForEntity(rangeName, drawing).GenAnnotation());
            }
        }
        /// <summary>
        /// Creates the class.
        /// </summary>
        private void CreateClass()
        {
            // Starts a new class each time, so any functions added before this call are discarded.
            this.ClassObject = new VBClass();
            this.ClassObject.AddUsing("System");
            this.ClassObject.AddUsing("System.Collections.Generic");
            this.ClassObject.AddUsing("Jalnovik.EDS.ExcelAddIn.FunctionLibrary");
            this.ClassObject.AddUsing("Jalnovik.EDS.ExcelAddIn.Business.RunItemBase");
            this.ClassObject.AddUsing("Microsoft.VisualBasic.Information");
            this.ClassObject.AddUsing("Jalnovik.EDS.ExcelAddIn.Core.Data");

            // The file type selects the namespace and base class: E_BOM and E_BOM_FILTER give
            // EAPart, E_BOM_PART_LIST gives BEAM, and any other type gives EBom.
            if (this.FileType == TargetFileType.E_BOM || this.FileType == TargetFileType.E_BOM_FILTER)
            {
                this.ClassObject.Namespace = "EAPart";
                this.ClassObject.BaseClass = "EAPartRunItem";
            }
            else if (this.FileType == TargetFileType.E_BOM_PART_LIST)
            {
                this.ClassObject.Namespace = "BEAM";
                this.ClassObject.BaseClass = "BEAMRunItem";
            }
            else
            {
                this.ClassObject.Namespace = "EBom";
                this.ClassObject.BaseClass = "EBomRunItem";
            }

            this.ClassObject.IsBlock = this.IsBlock;

            this.ClassObject.IsPublic = true;
        }

        /// <summary>
        /// Overrides this instance.
        /// </summary>
        private void CreateOverridesFunction()
        {
            // Has to exist before Compile calls SaveAllParaList and CompileEBomTable, because both
            // use this function's body.
            FunSelectSubPart = new VBFunction("SelectSubPart");
            FunSelectSubPart.IsPublic = true;
            FunSelectSubPart.IsOverride = true;
            FunSelectSubPart.IsSub = true;
            ClassObject.AddFucntion(FunSelectSubPart);
        }

        /// <summary>
        /// Creates the combine dic from2 string.
        /// </summary>
        private void CreateCombineDicFrom2String()
        {
            //创建函数--生成CombineDicFrom2String函数
            this.FunCombine = new VBFunction("CombineDicFrom2String");
            // The generated function splits two comma-separated strings and maps the i-th element
            // of the first to the i-th element of the second. For example, "A,B" with "1,2" gives
            // {A:1, B:2}.
            this.ClassObject.AddFucntion(this.FunCombine);
            //本地变量--合并的Dic作为函数返回值；
            var tempDic = this.GetVBTempVariable("tempDic", new ClassType("Dictionary(Of String, String)"));
            tempDic.InitialValue = ((ClassType)(tempDic.Data.Type)).NewInstance();
            this.FunCombine.ReturnType = tempDic.Data.Type;
            //参数
            //"父阶代替物料尾号表" 和 "子阶替换物料尾号表"
            var param1 = new VBFunctionParam(new VBVariable("parentMatSuffix", new StringDataType()));
            var param2 = new VBFunctionParam(new VBVariable("childMatSuffix", new StringDataType()));
            this.FunCombine.AddParameter(param1);
            this.FunCombine.AddParameter(param2);
            this.FunCombine.AddStatement(tempDic);
            //两个Split中间存放的数组变量
            var strTemp1 = this.GetVBTempVariable("strTemp1", new ClassType("String()"));
            var strTemp2 = this.GetVBTempVariable("strTemp2", new ClassType("String()"));

            //"父阶代替物料尾号表".Split(new Char() { "," })
            strTemp1.InitialValue = param1.VariableObj.Name + ".Split(new Char() { \",\" })";
            strTemp2.InitialValue = param2.VariableObj.Name + ".Split(new Char() { \",\" })";
            this.FunCombine.AddStatement(strTemp1);
            this.FunCombine.AddStatement(strTemp2);
            // The loop runs over the elements of the first array only, from 0 to its Length - 1.
            var vbFor = VBFor.GetFor_i_0();
            //父阶代替物料尾号表.Length - 1
            vbFor.LoopEndValue = strTemp1.Data.Name + ".Length - 1";
            this.FunCombine.AddStatement(vbFor);
            // tempDic.Add(strTemp1(i),strTemp2(i)) 
            VBStatement vbst =
                new VBStatementConst(String.Format("{0}({1}(i)) = {2}(i)",
                    tempDic.Data.Name,
                    strTemp1.Data.Name,
                    strTemp2.Data.Name));
            // Uses indexer assignment, so a repeated key keeps its last value. For example, "A,A"
            // with "1,2" gives {A:2}.
            vbFor.AddStatement(vbst);
            this.FunCombine.AddStatement(new VBReturnStatement(tempDic.Data.Name));
        }

        /// <summary>
        /// Gets the vb temp variable.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="dataType">Type of the data.</param>
        /// <returns></returns>
        private VBLocalVariablaDeclare GetVBTempVariable(string name, DataType dataType)
        {
            var result = new VBLocalVariablaDeclare
            {
                Data = new VBDictionaryVariable()
            };
            return result;
        }
    }
}
