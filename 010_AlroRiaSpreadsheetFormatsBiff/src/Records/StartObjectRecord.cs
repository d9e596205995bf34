namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The StartObject record, kept as read and written back unchanged.
	/// </summary>
	internal class StartObjectRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.StartObject; }
		}
	}
}
