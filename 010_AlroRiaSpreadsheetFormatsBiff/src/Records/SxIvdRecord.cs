namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SxIvd record, kept as read and written back unchanged.
	/// </summary>
	internal class SxIvdRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SxIvd; }
		}
	}
}
