namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXDBB record, kept as read and written back unchanged.
	/// </summary>
	internal class SXDBBRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXDBB; }
		}
	}
}
