namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXPI record, kept as read and written back unchanged.
	/// </summary>
	internal class SXPIRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXPI; }
		}
	}
}
