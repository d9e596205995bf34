namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SxItm record, kept as read and written back unchanged.
	/// </summary>
	internal class SxItmRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SxItm; }
		}
	}
}
