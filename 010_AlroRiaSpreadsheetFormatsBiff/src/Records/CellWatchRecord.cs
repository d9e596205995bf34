namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The CellWatch record, kept as read and written back unchanged.
	/// </summary>
	internal class CellWatchRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.CellWatch; }
		}
	}
}
