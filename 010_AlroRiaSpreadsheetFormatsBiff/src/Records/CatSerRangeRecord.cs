namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The CatSerRange record, kept as read and written back unchanged.
	/// </summary>
	internal class CatSerRangeRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.CatSerRange; }
		}
	}
}
