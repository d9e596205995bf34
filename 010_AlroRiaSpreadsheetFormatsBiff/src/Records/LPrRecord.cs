namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The LPr record, kept as read and written back unchanged.
	/// </summary>
	internal class LPrRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.LPr; }
		}
	}
}
