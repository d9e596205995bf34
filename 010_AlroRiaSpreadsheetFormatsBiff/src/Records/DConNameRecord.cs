/*
 * Maps the DConName record type onto UnhandledRecord, which supplies all other behavior.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class DConNameRecord : UnhandledRecord
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.DConName; }
        }
    }
}
