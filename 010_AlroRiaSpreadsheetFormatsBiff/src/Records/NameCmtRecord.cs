namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The NameCmt record, kept as read and written back unchanged.
	/// </summary>
	internal class NameCmtRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.NameCmt; }
		}
	}
}
