/*
 * Maps the DConRef record type onto UnhandledRecord, which supplies all other behavior.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class DConRefRecord : UnhandledRecord
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.DConRef; }
        }
    }
}
