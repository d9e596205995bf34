namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The Qsif record, kept as read and written back unchanged.
	/// </summary>
	internal class QsifRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Qsif; }
		}
	}
}
