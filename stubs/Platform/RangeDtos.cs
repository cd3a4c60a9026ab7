// Stand-in for the platform contract's range-configuration DTOs (the server can't be had
// here): one named area of a workbook and its columns, as the add-in's config file holds them.
using System.Collections.Generic;

namespace Jalnovik.EGI.PlatformService.Contract.Dto
{
    /// <summary>
    /// One configured range of a workbook.
    /// </summary>
    public class EpdRangeInfoDto
    {
        public RangeFullInfoDto RangeFullInfo { get; set; }
    }

    /// <summary>
    /// Where a range lies, what it holds and how it is read.
    /// </summary>
    public class RangeFullInfoDto
    {
        public string Name { get; set; }
        public string FindName { get; set; }
        public string SheetName { get; set; }
        public int FirstRow { get; set; }
        public int LastRow { get; set; }
        public string EntityType { get; set; }
        public string ReaderClass { get; set; }
        public string AssociateRange { get; set; }
        public int IsFix { get; set; }
        public string IDDependRange { get; set; }
        public List<RangeColumnDto> Columns { get; set; } = new List<RangeColumnDto>();
    }

    /// <summary>
    /// One column of a range: its name, its 1-based column, the BOM member it fills and
    /// whether it is the key that the generated If/ElseIf chain tests.
    /// </summary>
    public class RangeColumnDto
    {
        public string Name { get; set; }
        public int Column { get; set; }
        public string BomMember { get; set; }
        public bool IsIfElseKey { get; set; }
    }
}
