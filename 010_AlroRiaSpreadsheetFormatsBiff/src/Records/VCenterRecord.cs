/*
 * Binds the VCenter record type to the shared Boolean16Record handling.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class VCenterRecord : Boolean16Record
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.VCenter; }
        }
    }
}
