/*
 * Maps the DropDownObjIds record type onto IgnoredBiffRecord, which supplies all other behavior.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class DropDownObjIdsRecord : IgnoredBiffRecord
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.DropDownObjIds; }
        }
    }
}
