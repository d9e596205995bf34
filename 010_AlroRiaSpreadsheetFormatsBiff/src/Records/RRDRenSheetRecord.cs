namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RRDRenSheet record, kept as read and written back unchanged.
	/// </summary>
	internal class RRDRenSheetRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RRDRenSheet; }
		}
	}
}
