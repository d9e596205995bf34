/*
 * Registers the IFmtRecord type on UnhandledRecord, adding no fields or parsing.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class IFmtRecordRecord : UnhandledRecord
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.IFmtRecord; }
        }
    }
}
