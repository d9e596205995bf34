namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXFDB record, kept as read and written back unchanged.
	/// </summary>
	internal class SXFDBRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXFDB; }
		}
	}
}
