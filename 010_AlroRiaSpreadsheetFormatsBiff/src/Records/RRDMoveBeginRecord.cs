namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RRDMoveBegin record, kept as read and written back unchanged.
	/// </summary>
	internal class RRDMoveBeginRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RRDMoveBegin; }
		}
	}
}
