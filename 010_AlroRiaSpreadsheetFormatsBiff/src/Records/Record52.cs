namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// This record is not defined in MS-XLS but seems to occur. 
    /// </summary>
    internal class Record52 : IgnoredBiffRecord
    {
        /// <summary>
        /// Identified only so the reader can skip it.
        /// </summary>
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.Unknown52; }
        }
    }
}
