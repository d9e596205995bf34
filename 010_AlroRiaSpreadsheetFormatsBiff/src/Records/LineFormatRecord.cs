namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The LineFormat record, kept as read and written back unchanged.
	/// </summary>
	internal class LineFormatRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.LineFormat; }
		}
	}
}
