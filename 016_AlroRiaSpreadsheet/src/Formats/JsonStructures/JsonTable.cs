using System.Collections.Generic;

namespace AlroRia.Spreadsheet.Formats.JsonStructures
{
    /// <summary>
    /// A table's name, comment, visibility and its fields in column order.
    /// </summary>
    public class JsonTable
    {
        public string Name { get; set; }
        public string Comment { get; set; }
        public bool IsPublic { get; set; }
        public List<JsonTableField> TableFields { get; set; }
    }
}
