namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXDB record, kept as read and written back unchanged.
	/// </summary>
	internal class SXDBRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXDB; }
		}
	}
}
