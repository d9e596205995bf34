/*
 * Identifies the Excel9File record, which has no content, so reading and writing the body do
 * nothing.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class Excel9FileRecord : BiffRecord
	{
		protected override void ReadContent(BiffReaderContext context, int length)
		{
			
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Excel9File; }
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			
		}
	}
}
