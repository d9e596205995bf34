namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The OleDbConn record, kept as read and written back unchanged.
	/// </summary>
	internal class OleDbConnRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.OleDbConn; }
		}
	}
}
