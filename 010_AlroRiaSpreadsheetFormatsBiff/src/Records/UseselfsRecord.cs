/*
 * Binds the UsesELFs record type to IgnoredBiffRecord behavior.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class UseselfsRecord : IgnoredBiffRecord
    {
        internal override BiffRecordType RecordType 
        {
            get { return BiffRecordType.UsesELFs; }
        }
    }
}
