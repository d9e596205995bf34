namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXDI record, kept as read and written back unchanged.
	/// </summary>
	internal class SXDIRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXDI; }
		}
	}
}
