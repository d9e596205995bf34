namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SxName record, kept as read and written back unchanged.
	/// </summary>
	internal class SxNameRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SxName; }
		}
	}
}
