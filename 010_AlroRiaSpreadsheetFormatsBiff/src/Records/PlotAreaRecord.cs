namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The PlotArea record, kept as read and written back unchanged.
	/// </summary>
	internal class PlotAreaRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.PlotArea; }
		}
	}
}
