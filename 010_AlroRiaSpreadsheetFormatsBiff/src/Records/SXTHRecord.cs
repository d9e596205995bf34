namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXTH record, kept as read and written back unchanged.
	/// </summary>
	internal class SXTHRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXTH; }
		}
	}
}
