namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXDtr record, kept as read and written back unchanged.
	/// </summary>
	internal class SXDtrRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXDtr; }
		}
	}
}
