namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The BookExt record, kept as read and written back unchanged.
	/// </summary>
	internal class BookExtRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.BookExt; }
		}
	}
}
