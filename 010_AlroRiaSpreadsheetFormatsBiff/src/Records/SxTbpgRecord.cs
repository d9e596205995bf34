namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SxTbpg record, kept as read and written back unchanged.
	/// </summary>
	internal class SxTbpgRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SxTbpg; }
		}
	}
}
