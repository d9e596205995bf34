namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The PLV record, kept as read and written back unchanged.
	/// </summary>
	internal class Plv12Record : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.PLV; }
		}
	}
}
