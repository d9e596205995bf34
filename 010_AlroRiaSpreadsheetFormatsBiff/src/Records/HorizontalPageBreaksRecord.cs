namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The HorizontalPageBreaks record, kept as read and written back unchanged.
	/// </summary>
	internal class HorizontalPageBreaksRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.HorizontalPageBreaks; }
		}
	}
}
