namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// The data of a drag under partial trust, where a WPF DataObject is not used: one value
    /// under one format name.
    /// </summary>
    internal class InternalDataObject
    {
        public InternalDataObject(string format, object data)
        {
            Format = format;
            Data = data;
        }

        public string Format { get; private set; }
        public object Data { get; private set; }
    }
}
