namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// The page header; a new one is empty.
    /// </summary>
    class HeaderRecord : HeaderOrFooterRecord
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.Header; }
        }
    }
}
