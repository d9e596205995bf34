namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SeriesList record, kept as read and written back unchanged.
	/// </summary>
	internal class SeriesListRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SeriesList; }
		}
	}
}
