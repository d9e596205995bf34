/*
 * Binds the UserBView record type to the IgnoredBiffRecord base, adding no content.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class UserBViewRecord : IgnoredBiffRecord
    {
        internal override BiffRecordType RecordType
        {
            get
            {
                return BiffRecordType.UserBView;
            }
        }
    }
}
