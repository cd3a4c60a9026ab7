using System.Linq;
using Jalnovik.EDS.ExcelAddIn.Business.EBOM;
using Jalnovik.EDS.ExcelAddIn.DataEntity.EBom;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Core.Utils
{
    /// <summary>
    /// Turns what was read into what the platform keeps.
    /// </summary>
    public static class DbUtils
    {
        /// <summary>
        /// The BOM structure: the title's document, then each component under it and each
        /// component's sub-parts under the component.
        /// </summary>
        public static BomStructure TakeSnapshotForEBom(this EBomSingleEntity entity)
        {
            var number = entity.Title == null ? null : string.IsNullOrWhiteSpace(entity.Title.DocumentNo) ? entity.Title.DrawingNo : entity.Title.DocumentNo;
            var structure = new BomStructure { DocumentInfo = new DocumentInfoDto { Number = number, Revision = entity.Title?.Revision } };
            foreach (var component in entity.BomTableEntitys)
            {
                structure.Items.Add(new BomItemDto { Number = component.ComponentNo, ParentNumber = number, Qty = 1 });
                structure.Items.AddRange(component.PartInfos.Cast<SubPartInfoEntity>().Select(p => new BomItemDto
                {
                    Number = p.PartNumber, ParentNumber = component.ComponentNo, Qty = p.Qty, ComponentClass = p.ComponentClass, StandardPart = p.PartInfo
                }));
            }
            return structure;
        }

        /// <summary>
        /// Gives the target's items the component class of the source's item with the same number.
        /// </summary>
        public static void CopyNSColumn(BomStructure source, BomStructure target)
        {
            foreach (var item in target.Items)
            {
                var from = source.Items.FirstOrDefault(i => i.Number == item.Number);
                if (from != null) item.ComponentClass = from.ComponentClass;
            }
        }
    }
}
