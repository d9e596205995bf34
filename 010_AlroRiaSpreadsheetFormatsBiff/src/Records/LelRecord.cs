/*
 * Registers the Lel record type on UnhandledRecord without extra parsing.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class LelRecord : UnhandledRecord
    {
        internal override BiffRecordType RecordType => BiffRecordType.Lel;
    }
}
