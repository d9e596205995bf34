/*
 * Binds the UsrChk record type to the UnhandledRecord base, adding no content.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class UsrChkRecord : UnhandledRecord
    {
        internal override BiffRecordType RecordType
        {
            get
            {
                return BiffRecordType.UsrChk;
            }
        }
    }
}
