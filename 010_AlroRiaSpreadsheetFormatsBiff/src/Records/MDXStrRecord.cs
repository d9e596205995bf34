namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The MDXStr record, kept as read and written back unchanged.
	/// </summary>
	internal class MDXStrRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.MDXStr; }
		}
	}
}
