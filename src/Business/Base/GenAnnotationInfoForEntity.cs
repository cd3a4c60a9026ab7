using System.Linq;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// The comment that says which range and rows generated code comes from, and their values.
    /// </summary>
    public class GenAnnotationInfoForEntity
    {
        private readonly string _rangeName;
        private readonly EntityBase _entity;

        public GenAnnotationInfoForEntity(string rangeName, EntityBase entity)
        {
            _rangeName = rangeName;
            _entity = entity;
        }

        public string GenAnnotation()
        {
            var values = _entity.Data.Where(d => !string.IsNullOrEmpty(d.Value)).Select(d => d.Key + "=" + d.Value);
            return string.Format("{0} rows {1} to {2}: {3}", _rangeName, _entity.RowRange.X, _entity.RowRange.Y, string.Join(", ", values));
        }
    }
}
