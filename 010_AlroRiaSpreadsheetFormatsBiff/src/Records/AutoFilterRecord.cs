namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The AutoFilter record, kept as read and written back unchanged.
	/// </summary>
	internal class AutoFilterRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.AutoFilter; }
		}
	}
}
