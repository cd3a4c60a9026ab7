/*
 * Collects the entities of an EBom workbook into one flat list for reference gathering, reading
 * them from the container's EntGenerator as an EBomSingleEntity. The title comes first and its
 * display message is returned through TitleMessage. Optional single entities are added when they
 * are non-null and list collections when they are non-null and non-empty, while the XY-table
 * entities are added without a check.
 */
using System.Collections.Generic;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.DataEntity.EBom;
using Jalnovik.EDS.ExcelAddIn.Core.Data;

namespace Jalnovik.EDS.ExcelAddIn.Business.EBOM
{
    public partial class EBomCollectRefInfo : CollectRefInfo
    {
        public EBomCollectRefInfo(EditorInterface container)
            : base(container)
        {
        }

        /// <summary>
        /// TitleMessage is set only when a title exists: to null if the title has no message,
        /// otherwise to the message's display text. Without a title it keeps the caller's value.
        /// </summary>
        protected override List<EntityBase> CollectAllEntitys(ref string TitleMessage)
        {
            List<EntityBase> listEnt = new List<EntityBase>();
            var entBom = Container.EntGenerator as EBomSingleEntity;

            if (entBom.Title != null)
            {
                listEnt.Add(entBom.Title);
                TitleMessage = entBom.Title.Message == null ? null : entBom.Title.Message.DisplayMessage;
            }

            listEnt.AddRange(entBom.XyTableEntities);

            if (entBom.Formulas != null && entBom.Formulas.Count > 0)
                listEnt.AddRange(entBom.Formulas);

            if (entBom.UserDefineParams != null && entBom.UserDefineParams.Count > 0)
                listEnt.AddRange(entBom.UserDefineParams);

            if (entBom.BomTableEntitys != null && entBom.BomTableEntitys.Count > 0)
                listEnt.AddRange(entBom.BomTableEntitys);

            if (entBom.BomSubPartInfos !=null && entBom.BomSubPartInfos.Count > 0)
                listEnt.AddRange(entBom.BomSubPartInfos);

            if (entBom.ProcessBodys != null && entBom.ProcessBodys.Count > 0)
                listEnt.AddRange(entBom.ProcessBodys);

            if (entBom.DrawingBomAndParts != null && entBom.DrawingBomAndParts.Count > 0)
                listEnt.AddRange(entBom.DrawingBomAndParts);

            if (entBom.Out_PropertyBases != null && entBom.Out_PropertyBases.Count > 0)
                listEnt.AddRange(entBom.Out_PropertyBases);

            if (entBom.LevelInfo != null)
            {
                listEnt.Add(entBom.LevelInfo);
            }
            if (entBom.CADTitleInfo != null)
            {
                listEnt.Add(entBom.CADTitleInfo);
            }
            if (entBom.CADTitleInfos != null && entBom.CADTitleInfos.Count > 0)
            {
                listEnt.AddRange(entBom.CADTitleInfos);
            }
            if (entBom.CADPropertyInfo != null)
            {
                listEnt.Add(entBom.CADPropertyInfo);
            }
            if (entBom.CADDimensionsInfo != null)
            {
                listEnt.Add(entBom.CADDimensionsInfo);
            }
            if (entBom.CADChildStatusInfo != null)
            {
                listEnt.Add(entBom.CADChildStatusInfo);
            }
            if (entBom.CADFeatureInfo != null)
            {
                listEnt.Add(entBom.CADFeatureInfo);
            }
            if (entBom.FilterParams != null && entBom.FilterParams.Count > 0)
            {
                listEnt.AddRange(entBom.FilterParams);
            }
            if (entBom.NomInfo != null)
            {
                listEnt.Add(entBom.NomInfo);
            }
            // The list follows the order of the checks above, and a collection that is empty
            // contributes nothing.
            return listEnt;
        }
    }
}
