namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The Series record, kept as read and written back unchanged.
	/// </summary>
	internal class SeriesRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Series; }
		}
	}
}
