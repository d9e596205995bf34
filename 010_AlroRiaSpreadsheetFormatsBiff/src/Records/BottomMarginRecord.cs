namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// The bottom page margin.
    /// </summary>
    internal class BottomMarginRecord : MarginRecord
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.BottomMargin; }
        }
    }
}
