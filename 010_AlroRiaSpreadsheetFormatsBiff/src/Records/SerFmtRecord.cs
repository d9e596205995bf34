namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SerFmt record, kept as read and written back unchanged.
	/// </summary>
	internal class SerFmtRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SerFmt; }
		}
	}
}
