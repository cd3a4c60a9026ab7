/*
 * Binds DataReaderBase to SubPartInfoEntity, giving a sub-part reader with no behaviour beyond the
 * base class.
 */
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.DataEntity.EBom;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.EBOM
{

    /// <summary>
    /// BOM表卷积子零件数据读取
    /// </summary>
    public class BOMTableSubPartBaseInfoReader : DataReaderBase<SubPartInfoEntity>
    {
        /// <summary>
        /// Passes the range configuration unchanged to the base.
        /// </summary>
        public BOMTableSubPartBaseInfoReader(EpdRangeInfoDto config) : base(config)
        {
        }
    }

}
