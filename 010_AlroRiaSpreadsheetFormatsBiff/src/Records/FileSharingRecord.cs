/*
 * Declares the FileSharing record type; all other behavior comes from UnhandledRecord.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class FileSharingRecord : UnhandledRecord
    {
        internal override BiffRecordType RecordType { get { return BiffRecordType.FileSharing; } }
    }
}
