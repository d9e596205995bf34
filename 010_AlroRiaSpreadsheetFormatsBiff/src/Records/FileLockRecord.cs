/*
 * Declares the FileLock record type; all other behavior comes from UnhandledRecord.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class FileLockRecord : UnhandledRecord
    {
        internal override BiffRecordType RecordType { get { return BiffRecordType.FileLock; } }
    }
}
