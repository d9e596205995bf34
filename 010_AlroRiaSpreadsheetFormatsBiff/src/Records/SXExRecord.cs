namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXEx record, kept as read and written back unchanged.
	/// </summary>
	internal class SXExRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXEx; }
		}
	}
}
