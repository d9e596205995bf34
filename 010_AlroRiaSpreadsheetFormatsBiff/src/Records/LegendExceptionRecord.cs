/*
 * Registers the LegendException record type on UnhandledRecord without extra parsing.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class LegendExceptionRecord : UnhandledRecord
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.LegendException; }
        }
    }
}
