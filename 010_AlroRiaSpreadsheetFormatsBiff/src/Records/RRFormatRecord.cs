namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RRFormat record, kept as read and written back unchanged.
	/// </summary>
	internal class RRFormatRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RRFormat; }
		}
	}
}
