namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The Sxvd record, kept as read and written back unchanged.
	/// </summary>
	internal class SxvdRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Sxvd; }
		}
	}
}
