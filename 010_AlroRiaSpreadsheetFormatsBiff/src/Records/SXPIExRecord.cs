namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXPIEx record, kept as read and written back unchanged.
	/// </summary>
	internal class SXPIExRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXPIEx; }
		}
	}
}
