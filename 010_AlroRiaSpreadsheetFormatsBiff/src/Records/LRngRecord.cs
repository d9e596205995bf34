namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The LRng record, kept as read and written back unchanged.
	/// </summary>
	internal class LRngRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.LRng; }
		}
	}
}
