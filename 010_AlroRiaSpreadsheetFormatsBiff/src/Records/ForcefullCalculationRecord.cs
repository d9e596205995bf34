/*
 * Declares the full-calculation record type; all other behavior comes from IgnoredBiffRecord.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class ForcefullCalculationRecord : IgnoredBiffRecord
    {
        internal override BiffRecordType RecordType { get { return BiffRecordType.ForceFullCalculation; } }
    }
}
