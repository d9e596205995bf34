namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXLI record, kept as read and written back unchanged.
	/// </summary>
	internal class SXLIRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXLI; }
		}
	}
}
