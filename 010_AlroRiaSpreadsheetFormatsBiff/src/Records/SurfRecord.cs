namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The Surf record, kept as read and written back unchanged.
	/// </summary>
	internal class SurfRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Surf; }
		}
	}
}
