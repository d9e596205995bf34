namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RRDMoveEnd record, kept as read and written back unchanged.
	/// </summary>
	internal class RRDMoveEndRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RRDMoveEnd; }
		}
	}
}
