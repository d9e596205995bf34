/*
 * Binds the CalcIter record type to the shared 16-bit Boolean record handling.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class CalcIterRecord : Boolean16Record
    {
        internal override BiffRecordType RecordType => BiffRecordType.CalcIter;
    }
}
