namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SxIsxoper record, kept as read and written back unchanged.
	/// </summary>
	internal class SxIsxoperRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SxIsxoper; }
		}
	}
}
