// Stand-in for the platform contract's BOM DTOs (the server can't be had here).
using System.Collections.Generic;

namespace Jalnovik.EGI.PlatformService.Contract.Dto
{
    /// <summary>
    /// The document a BOM structure belongs to.
    /// </summary>
    public class DocumentInfoDto
    {
        public string Number { get; set; }
        public string Revision { get; set; }
        public string EbomType { get; set; }
    }

    /// <summary>
    /// A BOM: its document and its items.
    /// </summary>
    public class BomStructure
    {
        public DocumentInfoDto DocumentInfo { get; set; }
        public List<BomItemDto> Items { get; set; } = new List<BomItemDto>();
    }

    /// <summary>
    /// One item of a BOM under its parent.
    /// </summary>
    public class BomItemDto
    {
        public string Number { get; set; }
        public string ParentNumber { get; set; }
        public double Qty { get; set; }
        public string ComponentClass { get; set; }
        public StandardPartDto StandardPart { get; set; }
    }

    /// <summary>
    /// A standard part as the platform keeps it.
    /// </summary>
    public class StandardPartDto
    {
        public string PartNumber { get; set; }
        public string Description { get; set; }
    }
}
