namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The Sort record, kept as read and written back unchanged.
	/// </summary>
	internal class SortRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Sort; }
		}
	}
}
