namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RRDConflict record, kept as read and written back unchanged.
	/// </summary>
	internal class RRDConflictRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RRDConflict; }
		}
	}
}
