namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Ends a substream (the workbook globals or a sheet); it holds nothing.
	/// </summary>
	internal class EofRecord : BiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.EOF; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
		}
	}
}
