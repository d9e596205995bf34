namespace AlroRia.Spreadsheet.Formats.JsonStructures
{
    /// <summary>
    /// One column: Id is its header text, Type is "number", "date" or "string".
    /// </summary>
    public class JsonTableField
    {
        public string Id { get; set; }
        public string Type { get; set; }
    }
}
