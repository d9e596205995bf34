/*
 * Binds the TableStyle record type to IgnoredBiffRecord, which supplies the rest.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class TableStyleRecord : IgnoredBiffRecord
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.TableStyle; }
        }
    }
}
