namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RRDChgCell record, kept as read and written back unchanged.
	/// </summary>
	internal class RRDChgCellRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RRDChgCell; }
		}
	}
}
