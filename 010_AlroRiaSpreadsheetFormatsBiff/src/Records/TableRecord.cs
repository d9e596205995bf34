/*
 * Binds the Table record type to UnhandledRecord, adding no parsing.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class TableRecord : UnhandledRecord
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.Table; }
        }

    }
}
