namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXNum record, kept as read and written back unchanged.
	/// </summary>
	internal class SXNumRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXNum; }
		}
	}
}
