// Stand-in for the EGI platform service's contract (the server can't be had here): the
// calls the add-in makes.
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EGI.PlatformService.Contract
{
    /// <summary>
    /// The platform server's calls that the add-in makes.
    /// </summary>
    public interface IPlatformService
    {
        /// <summary>
        /// Stores a BOM structure and returns the stored copy.
        /// </summary>
        BomStructure ImportBomStructure(BomStructure structure);

        /// <summary>
        /// The standard part of that number, or null when there is none.
        /// </summary>
        StandardPartDto GetStandardPart(string partNumber);
    }
}
