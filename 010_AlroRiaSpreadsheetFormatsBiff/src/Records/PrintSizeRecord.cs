namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The PrintSize record, kept as read and written back unchanged.
	/// </summary>
	internal class PrintSizeRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.PrintSize; }
		}
	}
}
