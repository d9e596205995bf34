namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RRDMove record, kept as read and written back unchanged.
	/// </summary>
	internal class RRDMoveRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RRDMove; }
		}
	}
}
