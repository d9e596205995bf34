namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// Horizontal page centering stored as a 16-bit boolean.
    /// </summary>
    internal class HCenterRecord : Boolean16Record
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.HCenter; }
        }
    }
}
