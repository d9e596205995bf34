namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SeriesText record, kept as read and written back unchanged.
	/// </summary>
	internal class SeriesTextRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SeriesText; }
		}
	}
}
