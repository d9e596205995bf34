namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SxFmla record, kept as read and written back unchanged.
	/// </summary>
	internal class SxFmlaRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SxFmla; }
		}
	}
}
