namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SxFormat record, kept as read and written back unchanged.
	/// </summary>
	internal class SxFormatRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SxFormat; }
		}
	}
}
