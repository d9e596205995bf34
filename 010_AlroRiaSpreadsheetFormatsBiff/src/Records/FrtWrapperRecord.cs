/*
 * Declares the FrtWrapper record type; all other behavior comes from UnhandledRecord.
 */
using AlroRia.Spreadsheet;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class FrtWrapperRecord : UnhandledRecord
    {
        internal override BiffRecordType RecordType { get { return BiffRecordType.FrtWrapper; } }
    }
}
