namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SxErr record, kept as read and written back unchanged.
	/// </summary>
	internal class SxErrRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SxErr; }
		}
	}
}
