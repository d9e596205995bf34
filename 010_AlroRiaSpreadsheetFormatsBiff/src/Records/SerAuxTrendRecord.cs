namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SerAuxTrend record, kept as read and written back unchanged.
	/// </summary>
	internal class SerAuxTrendRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SerAuxTrend; }
		}
	}
}
