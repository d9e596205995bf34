namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// The right page margin.
    /// </summary>
    internal class RightMarginRecord : MarginRecord
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.RightMargin; }
        }
    }
}
