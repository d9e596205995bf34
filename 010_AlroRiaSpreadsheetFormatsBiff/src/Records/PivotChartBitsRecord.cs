namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The PivotChartBits record, kept as read and written back unchanged.
	/// </summary>
	internal class PivotChartBitsRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.PivotChartBits; }
		}
	}
}
