namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The MDXSet record, kept as read and written back unchanged.
	/// </summary>
	internal class MDXSetRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.MDXSet; }
		}
	}
}
