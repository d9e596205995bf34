/*
 * Maps the DCon record type onto IgnoredBiffRecord, which supplies all other behavior.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class DConRecord : IgnoredBiffRecord
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.DCon; }
        }
    }
}
