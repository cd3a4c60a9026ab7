/*
 * Declares a reader for TableComponentInfo rows by closing DataReaderBase over that entity type,
 * with no logic of its own.
 */
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.EBOM
{

    /// <summary>
    /// BOM表卷积数据读取
    /// </summary>
    public class BOMTableComponentNoInfoReader : DataReaderBase<TableComponentInfo>
    {
        /// <summary>
        /// Passes the range configuration straight to the base reader.
        /// </summary>
        public BOMTableComponentNoInfoReader(EpdRangeInfoDto config) : base(config)
        {
        }
    }
}
