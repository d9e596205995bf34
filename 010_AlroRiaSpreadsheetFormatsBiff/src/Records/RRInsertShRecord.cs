namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RRInsertSh record, kept as read and written back unchanged.
	/// </summary>
	internal class RRInsertShRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RRInsertSh; }
		}
	}
}
