namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// Common base giving every table style record the same record type.
    /// </summary>
    abstract class TableStyleRecord : BiffRecord
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.TableStyle; }
        }
    }
}
