/*
 * Turns a block of worksheet rows into a list of entities of type T. Read walks each row of the
 * configured range on FileData's workbook and turns the configured columns' cells into trimmed
 * texts keyed by column name. It then asks StartsEntity whether that row opens a new entity, a
 * test that subclasses can widen. A starting row gets a fresh T that keeps every text in Data and
 * has each text copied into a writable property of the same name through SetProperty. A row that
 * does not start an entity only moves the current entity's last row down.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.ErrorMange;
using Jalnovik.EGI.PlatformService.Contract.Dto;
using Velririx.EDS.EPD.File.Data;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
    /// <summary>
    /// Reads the rows of one configured range into entities: a row whose first column is filled
    /// starts a new entity, a row whose first column is empty extends the entity above.
    /// </summary>
    public class DataReaderBase<T> where T : EntityBase, new()
    {
        public DataReaderBase(EpdRangeInfoDto config)
        {
            Config = config;
        }

        public EpdRangeInfoDto Config { get; private set; }

        public List<T> Read()
        {
            var info = Config.RangeFullInfo;
            var sheet = FileData.Instance.Workbook.Worksheets[info.SheetName];
            var list = new List<T>();
            T current = null;
            for (int row = info.FirstRow; row <= info.LastRow; row++)
            {
                // An empty cell comes back as null and Convert.ToString turns it into an empty
                // string, so Trim never sees null; keys are column names, so two columns sharing a
                // name make ToDictionary throw.
                var texts = info.Columns.ToDictionary(c => c.Name, c => Convert.ToString(sheet[row, c.Column], CultureInfo.InvariantCulture).Trim());
                if (!StartsEntity(texts))
                {
                    // Rows before the first starting row have no entity and are dropped. Example:
                    // in a range from row 5 to row 9 where rows 5 and 8 start entities, the
                    // entities get RowRange (5,7) and (8,9).
                    if (current != null) current.RowRange = new Point(current.RowRange.X, row);
                    continue;
                }
                current = new T { RowRange = new Point(row, row) };
                foreach (var text in texts)
                {
                    current.Data[text.Key] = text.Value;
                    SetProperty(current, text.Key, text.Value, row);
                }
                list.Add(current);
            }
            return list;
        }

        /// <summary>
        /// Whether the row's texts start a new entity rather than extend the one above.
        /// </summary>
        protected virtual bool StartsEntity(Dictionary<string, string> texts)
        {
            // Only the first configured column's text decides, so an empty first cell always
            // continues the entity above.
            return !string.IsNullOrEmpty(texts[Config.RangeFullInfo.Columns[0].Name]);
        }

        private void SetProperty(T entity, string name, string text, int row)
        {
            var property = typeof(T).GetProperty(name);
            // A column with no matching settable property, or an empty cell, leaves the property
            // at its default, while the text still stays in Data.
            if (property == null || !property.CanWrite || string.IsNullOrEmpty(text)) return;
            var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            // A nullable property is tested by its underlying type, so an int? column converts
            // like an int column.
            if (!typeof(IConvertible).IsAssignableFrom(type)) return;
            try
            {
                property.SetValue(entity, Convert.ChangeType(text, type, CultureInfo.InvariantCulture));
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is InvalidCastException)
            {
                // A bad cell does not stop reading: the property keeps its default and this
                // message replaces any earlier one, so only the last bad column of an entity's
                // starting row is reported.
                entity.Message = new ErrorMessage(string.Format("Range {0}, row {1}, column {2}: '{3}' is not a valid {4}.", Config.RangeFullInfo.Name, row, name, text, type.Name));
            }
        }
    }
}
