namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXViewLink record, kept as read and written back unchanged.
	/// </summary>
	internal class SXViewLinkRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXViewLink; }
		}
	}
}
