namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXVS record, kept as read and written back unchanged.
	/// </summary>
	internal class SXVSRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXVS; }
		}
	}
}
