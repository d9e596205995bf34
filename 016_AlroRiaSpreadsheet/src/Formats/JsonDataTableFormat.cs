using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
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

        /// <param name="fieldIds">The header text of each column.</param>
        /// <param name="values">The data rows, without the header row, one array column per field.</param>
        public JsonDataTableFormat(string tableName, string tableComment, IList<string> fieldIds, object[,] values)
        {
            _values = values;
            NumberOfColumns = fieldIds.Count;
            var table = new JsonTable { Name = tableName, Comment = tableComment, TableFields = new List<JsonTableField>() };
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
