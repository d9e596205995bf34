namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SxSelect record, kept as read and written back unchanged.
	/// </summary>
	internal class SxSelectRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SxSelect; }
		}
	}
}
