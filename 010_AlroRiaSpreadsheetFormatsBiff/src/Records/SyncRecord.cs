namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The Sync record, kept as read and written back unchanged.
	/// </summary>
	internal class SyncRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Sync; }
		}
	}
}
