namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RealTimeData record, kept as read and written back unchanged.
	/// </summary>
	internal class RealTimeDataRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RealTimeData; }
		}
	}
}
