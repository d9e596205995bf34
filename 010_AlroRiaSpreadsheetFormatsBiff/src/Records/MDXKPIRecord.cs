namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The MDXKPI record, kept as read and written back unchanged.
	/// </summary>
	internal class MDXKPIRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.MDXKPI; }
		}
	}
}
