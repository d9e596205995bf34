namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXAddl record, kept as read and written back unchanged.
	/// </summary>
	internal class SXAddlRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXAddl; }
		}
	}
}
