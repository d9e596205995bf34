/*
 * Binds the WebPub record type to the IgnoredBiffRecord base, adding no content.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class WebPubRecord : IgnoredBiffRecord
    {
        internal override BiffRecordType RecordType
        {
            get
            {
                return BiffRecordType.WebPub;
            }
        }
    }
}
