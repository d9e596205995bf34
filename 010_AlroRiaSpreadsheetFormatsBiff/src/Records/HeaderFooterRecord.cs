namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The headers and footers of even and first pages (Excel 2007) [MS-XLS 2.4.137]: future
	/// record header, the custom view it belongs to, flags and the four texts; a new record
	/// holds none.
	/// </summary>
	internal class HeaderFooterRecord : BiffRecord
	{
		private FrtHeader _frtHeader = FrtHeader.Create((ushort)BiffRecordType.HeaderFooter, 0);
		private byte[] _rest = new byte[26];

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.HeaderFooter; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_frtHeader.Read(context.Reader);
			_rest = context.ReadBytes(length - FrtHeader.Size);
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			_frtHeader.Write(context);
			context.Write(_rest);
		}
	}
}
