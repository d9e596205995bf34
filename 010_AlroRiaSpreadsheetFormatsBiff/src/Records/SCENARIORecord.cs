namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SCENARIO record, kept as read and written back unchanged.
	/// </summary>
	internal class SCENARIORecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SCENARIO; }
		}
	}
}
