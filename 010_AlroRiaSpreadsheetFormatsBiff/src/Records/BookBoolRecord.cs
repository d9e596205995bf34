namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Workbook options about external links; the defaults.
	/// </summary>
	internal class BookBoolRecord : UInt16Record
	{
		public BookBoolRecord()
			: base(0)
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.BookBool; }
		}
	}
}
