namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SxRule record, kept as read and written back unchanged.
	/// </summary>
	internal class SxRuleRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SxRule; }
		}
	}
}
