/*
 * Binds the WriteProtect record type to the UnhandledRecord base, adding no content.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class WriteProtectRecord : UnhandledRecord
    {
        internal override BiffRecordType RecordType
        {
            get
            {
                return BiffRecordType.WriteProtect;
            }
        }
    }
}
