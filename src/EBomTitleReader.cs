/*
 * Reads a title area as TitleCAEntity, passing its range configuration unchanged to
 * DataReaderBase.
 */
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.EBOM
{
    public class EBomTitleReader : DataReaderBase<TitleCAEntity>
    {

        public EBomTitleReader(EpdRangeInfoDto config)
            : base(config)
        { }
        
    }
}
