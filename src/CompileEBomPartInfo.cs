/*
 * Generates VB code text for sub-part rows of an engineering BOM. Two compilers extend the shared
 * per-property compile step. When the PartNumber property is compiled for a row with parent
 * material suffixes, they add a statement that appends the chosen sub-part suffix to the BOM part
 * number. A third compiler tests rows with a suffix-membership call. When nothing matches, it
 * either fills a new BOM item from the first row or marks the BOM as non-standard.
 */
using System;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.DataEntity.EBom;
using Velririx.EDS.ExcelAddIn.LanguagePackage;

namespace Jalnovik.EDS.ExcelAddIn.Business.EBOM
{
    public class CompileEBomPartInfo : CompileEntityBase<SubPartInfoEntity>
    {
        public CompileEBomPartInfo(string rangeName)
            : base(rangeName)
        {
        }

        /// <summary>
        /// The base compile runs first, so the suffix statement follows whatever the base emits.
        /// Only the PartNumber member qualifies, compared case-insensitively through ToUpper. The
        /// row's part number and parent suffix list must both be non-blank; every other property
        /// passes through unchanged.
        /// </summary>
        public override void CompileForOneProp(CompileAttribute info)
        {
            base.CompileForOneProp(info);
            if (info.IsInMember() &&
                info.BomMemberName.ToUpper() == "PartNumber".ToUpper() && 
                !string.IsNullOrWhiteSpace(EntityObject.PartNumber)&&
                !string.IsNullOrWhiteSpace(EntityObject.ParentMatSuffix))
            {
                // Parent and child suffix lists are paired by position, so they must split into
                // the same count, as "A,B" with "X,Y"; an empty child suffix is a mismatch too.
                if (EntityObject.ChildMatSuffix == null || EntityObject.ParentMatSuffix.Split(',').Length != EntityObject.ChildMatSuffix.Split(',').Length)
                {
                    throw new Exception(LanguageHelper.GetString("EBomCompiler_ParentAndChildMatSuffixColumnValueNotSymmetry"));
                }

                // This function object is built only to format its call text. Its three string
                // parameters line up with the three arguments passed below.
                VBFunction func = new VBFunction("SelectCurSubPartSuffix");
                func.AddParameter(new VBFunctionParam(new VBVariable("para1",new StringDataType())));
                func.AddParameter(new VBFunctionParam(new VBVariable("para2", new StringDataType())));
                func.AddParameter(new VBFunctionParam(new VBVariable("para3", new StringDataType())));

                // Emits PartNumber = String.Concat(PartNumber, SelectCurSubPartSuffix(MatSuffix,
                // parentList, childList)). Format slot {2} is the current part number and {1} is
                // the call, so the suffix is appended. MatSuffix is written unquoted, naming a
                // variable, while both suffix lists become string literals.
                VBStatementConst stateMent=new VBStatementConst(
                    string.Format("{0} = String.Concat({2}, {1})", BomVariable.GetProperty("PartNumber"), func.GenCallString("MatSuffix", VBCodeGenMisc.StringLiteral(EntityObject.ParentMatSuffix), VBCodeGenMisc.StringLiteral(EntityObject.ChildMatSuffix)), BomVariable.GetProperty("PartNumber")));
                OwnerFunction.AddStatement(stateMent);
            }
        }
     
    }

    /// <summary>
    /// Its body repeats CompileEBomPartInfo line for line on the condition compiler base, so a
    /// change to the suffix rule has to be made in both classes.
    /// </summary>
    public class CompileEBomPartInfoCondition : CompileForConditon<SubPartInfoEntity>
    {
        public CompileEBomPartInfoCondition(string rangeName)
            : base(rangeName)
        {
        }

        public override void CompileForOneProp(CompileAttribute info)
        {
            base.CompileForOneProp(info);
            if (info.IsInMember() &&
                info.BomMemberName.ToUpper() == "PartNumber".ToUpper() &&
                !string.IsNullOrWhiteSpace(EntityObject.PartNumber) &&
                !string.IsNullOrWhiteSpace(EntityObject.ParentMatSuffix))
            {
                // Suffix lists are paired by position, so unequal counts and an empty child suffix
                // are rejected.
                if (EntityObject.ChildMatSuffix == null || EntityObject.ParentMatSuffix.Split(',').Length != EntityObject.ChildMatSuffix.Split(',').Length)
                {
                    throw new Exception(LanguageHelper.GetString("EBomCompiler_ParentAndChildMatSuffixColumnValueNotSymmetry"));
                }

                VBFunction func = new VBFunction("SelectCurSubPartSuffix");
                func.AddParameter(new VBFunctionParam(new VBVariable("para1", new StringDataType())));
                func.AddParameter(new VBFunctionParam(new VBVariable("para2", new StringDataType())));
                func.AddParameter(new VBFunctionParam(new VBVariable("para3", new StringDataType())));

                VBStatementConst stateMent = new VBStatementConst(
                    string.Format("{0} = String.Concat({2}, {1})", BomVariable.GetProperty("PartNumber"), func.GenCallString("MatSuffix", VBCodeGenMisc.StringLiteral(EntityObject.ParentMatSuffix), VBCodeGenMisc.StringLiteral(EntityObject.ChildMatSuffix)), BomVariable.GetProperty("PartNumber")));
                OwnerFunction.AddStatement(stateMent);
            }
        }

    }


public class EBomPartInfoCompile : CompileForDrawingEntitySeem<SubPartInfoEntity>
{
    public EBomPartInfoCompile(string rangeName, string noMatchError)
        : base(rangeName, noMatchError)
    {
    }

    /// <summary>
    /// For a BOM item owner, this creates a new item into the owner variable and adds it to the
    /// BOM. It then sets ID, adds a Remark entry and sets Qty. Finally it marks the item
    /// non-standard with the quoted column name and NoMatchErrorEnum. For a whole-BOM owner, only
    /// the non-standard marker is emitted.
    /// </summary>
    protected override void GenElseStmt(CompileAttribute compileInfo, VBCompoundStatement stmts)
    {
        string endStatement;
        if (BomOwner is VBBomItem)
        {
            stmts.AddStatement(new VBStatementConst(VBCodeGenMisc.Assigment(BomOwner.Name, new VBBom().NewBomItem())));

            stmts.AddStatement(new VBStatementConst(new VBBom().AddBomItem()));
            //在零件信息中，ID数据暂且是必填属性，手工维护或程序自动生成。
            stmts.AddStatement(GetBomItemProperty("ID"));
            string remark = GetInfoData("Remark");
            stmts.AddStatement(new VBStatementConst((BomOwner as VBBomItem).AddItem(VBCodeGenMisc.StringLiteral("Remark"), VBFunctionLibrary.BomValueToString(remark, PropDataType.Remark))));

            stmts.AddStatement(GetBomItemProperty("Qty"));
            endStatement = (BomOwner as VBBomItem).SetStandard("false", "\"" + compileInfo.ColumnName + "\"",
                                                               NoMatchErrorEnum);
        }
        else
        {
            endStatement = (BomOwner as VBBom).SetStandard("false", NoMatchErrorEnum);
        }
  
        stmts.AddStatement(new VBStatementConst(endStatement));
    }

    /// <summary>
    /// Returns VB expression text taken from the first row only. It gives null when ValueList is
    /// empty or the key is missing from Data. DrawingNumber, PartNumber and Remark are quoted;
    /// other Data values go into the code raw.
    /// </summary>
    private string GetInfoData(string key)
    {
        if (ValueList.Count > 0)
        {
            if (key == "DrawingNumber")
            {
                return VBCodeGenMisc.StringLiteral(ValueList[0].Drawing);
            }
            if(key=="PartNumber")
            {
                return VBCodeGenMisc.StringLiteral(ValueList[0].PartNumber);
            }
            // With two or more rows Qty is the constant 1. With exactly one row it falls through
            // to that row's Data entry.
            if (key == "Qty" && ValueList.Count > 1)
            {
                return "1";
            }

            string value;
            if (ValueList[0].Data.TryGetValue(key, out value))
            {
                if (key == "Remark")
                { 
                    return VBCodeGenMisc.StringLiteral(value);
                }
                return value;
            }
        }
        return null;
    }

    /// <summary>
    /// Qty is always written through GetSetBomItemValueText, even when its value is null. Other
    /// properties are assigned only if a value exists; otherwise an empty statement comes back.
    /// </summary>
    private VBStatement GetBomItemProperty(string propertyKey)
    {
        string value = GetInfoData(propertyKey);
        if (propertyKey == "Qty")
        {
            return new VBStatementConst(VBCodeGenMisc.GetSetBomItemValueText(BomOwner.GetProperty(propertyKey), value));
        }
        if (!string.IsNullOrEmpty(value))
        {
            return new VBStatementConst(VBCodeGenMisc.Assigment(BomOwner.GetProperty(propertyKey), value));
        }

        return new VBStatementConst("");
    }

    /// <summary>
    /// Must be set before GetLeftOper or GenLogicText runs, as both read its Name.
    /// </summary>
    public VBVariable MatSuffix { get; set; }

    protected override string GetLeftOper(CompileAttribute compileInfo)
    {
        return MatSuffix.Name;
    }

    /// <summary>
    /// propValue is ignored here. The test is an IsHaveMatSuffix call on the MatSuffix variable and
    /// the base class's right operand.
    /// </summary>
    protected override VBLogicFactor GenLogicText(string propValue, CompileAttribute compileInfo)
    {
        string leftOper = GetLeftOper(compileInfo);
        string rightOper = GetRightOper(compileInfo);
        VBFunction matSuffixFunction = new VBFunction("IsHaveMatSuffix");
        return new VBLogicTextFactor(matSuffixFunction.GenCallString(leftOper,rightOper));
        
    }
}
}
