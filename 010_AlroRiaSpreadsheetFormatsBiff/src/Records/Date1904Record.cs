/*
 * Maps the Date1904 record type onto Boolean16Record, which supplies all other behavior.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class Date1904Record : Boolean16Record
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.Date1904; }
        }
    }
}
