namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SxNil record, kept as read and written back unchanged.
	/// </summary>
	internal class SxNilRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SxNil; }
		}
	}
}
