using Jalnovik.EGI.PlatformService.Contract;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Core
{
    /// <summary>
    /// What a command knows of its surroundings: the platform service and the current document.
    /// </summary>
    public interface IAddInInfo
    {
        IPlatformService DbProvider { get; }

        DocumentInfoDto CurrentDocumentInfo { get; }
    }
}
