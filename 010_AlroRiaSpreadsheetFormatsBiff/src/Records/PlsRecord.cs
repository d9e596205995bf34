namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The Pls record, kept as read and written back unchanged.
	/// </summary>
	internal class PlsRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Pls; }
		}
	}
}
