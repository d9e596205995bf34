/*
 * Ties the ExtString record type to UnhandledRecord and adds no parsing of its own.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class ExtStringRecord : UnhandledRecord
    {
        internal override BiffRecordType RecordType
        {
            get
            {
                return BiffRecordType.ExtString;
            }
        }
    }
}
