/*
 * Binds the WOpt record type to the UnhandledRecord base, adding no content.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class WOptRecord : UnhandledRecord
    {
        internal override BiffRecordType RecordType
        {
            get
            {
                return BiffRecordType.WOpt;
            }
        }
    }
}
