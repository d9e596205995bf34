using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using AlroRia.Core;
using AlroRia.Spreadsheet.Formats.JsonStructures;

namespace AlroRia.Spreadsheet.Formats
{
    /// <summary>
    /// A sheet table handed to a data module. TableDescription is the JSON definition of the table
    /// (a JsonTableDocument: name, comment and one field per column, typed from the column's
    /// values) and GetRow gives the values of one data row in column order.
    /// </summary>
    public class JsonDataTableFormat
    {
        readonly object[,] _values;

        /// <summary>
        /// A sheet table under the name and comment its module gives, public or not as the table
        /// is: the header row gives the field ids and the rows below it the values, a number in a
        /// date-formatted cell as a DateTime.
        /// </summary>
        public JsonDataTableFormat(Table table, string tableName, string tableComment)
            : this(tableName, tableComment, HeaderTexts(table.Range), table.RangeWithoutHeader == null ? new object[0, table.Range.ColumnSpan] : CellValues(table.RangeWithoutHeader), table.IsPublic)
        {
        }

        static IList<string> HeaderTexts(Range range)
        {
            RangeAddress a = range.Address;
            return Enumerable.Range(a.TopLeft.Column, a.ColumnSpan).Select(col => Convert.ToString(range.Worksheet[a.TopLeft.Row, col].Value)).ToList();
        }

        static object[,] CellValues(Range range)
        {
            RangeAddress a = range.Address;
            var values = new object[a.RowSpan, a.ColumnSpan];
            for (int row = 0; row < a.RowSpan; row++)
                for (int col = 0; col < a.ColumnSpan; col++)
                {
                    Cell cell = range.Worksheet[a.TopLeft.Row + row, a.TopLeft.Column + col];
                    bool isDate = cell.Value is double && cell.Format != null && (cell.Format.Category == FormatCategory.Date || cell.Format.Category == FormatCategory.Time);
                    values[row, col] = isDate ? DateTime.FromOADate((double)cell.Value) : cell.Value;
                }
            return values;
        }

        /// <param name="fieldIds">The header text of each column.</param>
        /// <param name="values">The data rows, without the header row, one array column per field.</param>
        /// <param name="isPublic">Whether the table is shared with other users.</param>
        public JsonDataTableFormat(string tableName, string tableComment, IList<string> fieldIds, object[,] values, bool isPublic = false)
        {
            _values = values;
            NumberOfColumns = fieldIds.Count;
            var table = new JsonTable { Name = tableName, Comment = tableComment, IsPublic = isPublic, TableFields = new List<JsonTableField>() };
            for (int col = 0; col < NumberOfColumns; col++)
                table.TableFields.Add(new JsonTableField { Id = fieldIds[col], Type = FieldType(col) });
            using (var stream = new MemoryStream())
            {
                new DataContractJsonSerializer(typeof(JsonTableDocument)).WriteObject(stream, new JsonTableDocument { CurrentTable = table });
                TableDescription = Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public string TableDescription { get; private set; }

        public int NumberOfRows
        {
            get { return _values.GetLength(0); }
        }

        public int NumberOfColumns { get; private set; }

        public List<object> GetRow(int rowIndex)
        {
            return Enumerable.Range(0, NumberOfColumns).Select(col => _values[rowIndex, col]).ToList();
        }

        /// <summary>
        /// "number" or "date" when every value of the column is of that kind, else "string"; empty
        /// cells are not looked at, and a column with none but empty cells is a string column.
        /// </summary>
        string FieldType(int col)
        {
            var kinds = Enumerable.Range(0, NumberOfRows).Select(row => _values[row, col])
                .Where(value => value != null && !"".Equals(value))
                .Select(value => Type.GetTypeCode(value.GetType()))
                .Select(code => code == TypeCode.DateTime ? "date" : code >= TypeCode.SByte && code <= TypeCode.Decimal ? "number" : "string")
                .Distinct().ToList();
            return kinds.Count == 1 ? kinds[0] : "string";
        }
    }
}
