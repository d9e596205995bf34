namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SheetExt record, kept as read and written back unchanged.
	/// </summary>
	internal class SheetExtRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SheetExt; }
		}
	}
}
