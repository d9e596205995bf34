namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXViewEx9 record, kept as read and written back unchanged.
	/// </summary>
	internal class SXViewEx9Record : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXViewEx9; }
		}
	}
}
