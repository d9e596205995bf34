namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RRDInsDelBegin record, kept as read and written back unchanged.
	/// </summary>
	internal class RRDInsDelBeginRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RRDInsDelBegin; }
		}
	}
}
