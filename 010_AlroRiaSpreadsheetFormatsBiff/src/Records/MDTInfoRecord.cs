namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The MDTInfo record, kept as read and written back unchanged.
	/// </summary>
	internal class MDTInfoRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.MDTInfo; }
		}
	}
}
