namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SortData record, kept as read and written back unchanged.
	/// </summary>
	internal class SortDataRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SortData; }
		}
	}
}
