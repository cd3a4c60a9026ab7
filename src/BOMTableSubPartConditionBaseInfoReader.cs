/*
 * Binds DataReaderBaseForCondition, rather than DataReaderBase, to SubPartInfoEntity, so sub-parts
 * are read through the condition-based base reader.
 */
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.DataEntity.EBom;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.EBOM
{

    /// <summary>
    /// BOM表卷积子零件数据读取
    /// </summary>
    public class BOMTableSubPartConditionBaseInfoReader : DataReaderBaseForCondition<SubPartInfoEntity>
    {
        /// <summary>
        /// Only forwards the range configuration to the base.
        /// </summary>
        public BOMTableSubPartConditionBaseInfoReader(EpdRangeInfoDto config) : base(config)
        {
        }
    }

}
