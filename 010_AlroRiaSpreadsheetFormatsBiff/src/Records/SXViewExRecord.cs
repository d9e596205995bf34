namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXViewEx record, kept as read and written back unchanged.
	/// </summary>
	internal class SXViewExRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXViewEx; }
		}
	}
}
