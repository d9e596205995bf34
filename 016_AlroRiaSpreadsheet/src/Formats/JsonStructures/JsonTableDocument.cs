namespace AlroRia.Spreadsheet.Formats.JsonStructures
{
    /// <summary>
    /// The JSON form of a table definition, as kept in the table store and carried by
    /// JsonDataTableFormat.TableDescription.
    /// </summary>
    public class JsonTableDocument
    {
        public JsonTable CurrentTable { get; set; }
    }
}
