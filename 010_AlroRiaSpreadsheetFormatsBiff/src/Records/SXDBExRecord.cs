namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXDBEx record, kept as read and written back unchanged.
	/// </summary>
	internal class SXDBExRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXDBEx; }
		}
	}
}
