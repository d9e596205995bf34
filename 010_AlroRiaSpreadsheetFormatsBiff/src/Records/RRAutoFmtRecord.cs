namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RRAutoFmt record, kept as read and written back unchanged.
	/// </summary>
	internal class RRAutoFmtRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RRAutoFmt; }
		}
	}
}
