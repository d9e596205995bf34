namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RichTextStream record, kept as read and written back unchanged.
	/// </summary>
	internal class RichTextStreamRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RichTextStream; }
		}
	}
}
