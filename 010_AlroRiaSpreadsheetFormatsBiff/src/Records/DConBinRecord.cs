/*
 * Maps the DConBin record type onto UnhandledRecord, which supplies all other behavior.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class DConBinRecord : UnhandledRecord
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.DConBin; }
        }
    }
}
