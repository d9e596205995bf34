/*
 * Binds the UserSViewBegin record type to the IgnoredBiffRecord base, adding no content.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class UserSViewBeginRecord : IgnoredBiffRecord
    {
        internal override BiffRecordType RecordType
        {
            get
            {
                return BiffRecordType.UserSViewBegin;
            }
        }
    }
}
