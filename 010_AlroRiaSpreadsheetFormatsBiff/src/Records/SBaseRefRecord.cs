namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SBaseRef record, kept as read and written back unchanged.
	/// </summary>
	internal class SBaseRefRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SBaseRef; }
		}
	}
}
