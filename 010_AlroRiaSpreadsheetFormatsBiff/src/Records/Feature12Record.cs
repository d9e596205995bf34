/*
 * Declares the Feature12 record type; all other behavior comes from UnhandledRecord.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class Feature12Record : UnhandledRecord
    {
        internal override BiffRecordType RecordType { get { return BiffRecordType.Feature12; } }
    }
}
