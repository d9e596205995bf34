namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The StartBlock record, kept as read and written back unchanged.
	/// </summary>
	internal class StartBlockRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.StartBlock; }
		}
	}
}
