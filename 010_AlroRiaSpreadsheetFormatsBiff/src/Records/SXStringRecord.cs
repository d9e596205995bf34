namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXString record, kept as read and written back unchanged.
	/// </summary>
	internal class SXStringRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXString; }
		}
	}
}
