namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXVI record, kept as read and written back unchanged.
	/// </summary>
	internal class SXVIRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXVI; }
		}
	}
}
