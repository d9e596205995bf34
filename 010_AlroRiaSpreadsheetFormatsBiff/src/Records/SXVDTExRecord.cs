namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXVDTEx record, kept as read and written back unchanged.
	/// </summary>
	internal class SXVDTExRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXVDTEx; }
		}
	}
}
