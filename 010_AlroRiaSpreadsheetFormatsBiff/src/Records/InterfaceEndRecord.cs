namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Ends the user interface records; it holds nothing.
	/// </summary>
	internal class InterfaceEndRecord : BiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.InterfaceEnd; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
		}
	}
}
