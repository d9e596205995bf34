namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The Qsir record, kept as read and written back unchanged.
	/// </summary>
	internal class QsirRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Qsir; }
		}
	}
}
