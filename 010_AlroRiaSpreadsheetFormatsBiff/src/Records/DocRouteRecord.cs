/*
 * Maps the DocRoute record type onto UnhandledRecord, which supplies all other behavior.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class DocRouteRecord : UnhandledRecord
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.DocRoute; }
        }
    }
}
