namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXVDEx record, kept as read and written back unchanged.
	/// </summary>
	internal class SXVDExRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXVDEx; }
		}
	}
}
