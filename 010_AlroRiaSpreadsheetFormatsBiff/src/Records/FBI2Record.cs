/*
 * Ties the Fbi2 record type to UnhandledRecord and adds no parsing of its own.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class Fbi2Record : UnhandledRecord
    {
        internal override BiffRecordType RecordType
        {
            get
            {
                return BiffRecordType.Fbi2;
            }
        }
    }
}
