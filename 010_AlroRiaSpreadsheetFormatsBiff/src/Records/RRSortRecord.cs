namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RRSort record, kept as read and written back unchanged.
	/// </summary>
	internal class RRSortRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RRSort; }
		}
	}
}
