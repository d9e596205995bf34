namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SxDXF record, kept as read and written back unchanged.
	/// </summary>
	internal class SxDXFRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SxDXF; }
		}
	}
}
