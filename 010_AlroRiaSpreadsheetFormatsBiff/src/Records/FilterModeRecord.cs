/*
 * Does nothing with this record's content: reading skips it, applying has no effect on the
 * worksheet, and writing produces empty content.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class FilterModeRecord : WorksheetLevelRecord
    {
        internal override BiffRecordType RecordType { get { return BiffRecordType.FilterMode; } }

        internal override void Apply(BiffReaderWorksheetContext context)
        {
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
        }
    }
}
