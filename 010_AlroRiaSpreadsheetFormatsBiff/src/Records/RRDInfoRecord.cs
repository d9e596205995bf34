namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RRDInfo record, kept as read and written back unchanged.
	/// </summary>
	internal class RRDInfoRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RRDInfo; }
		}
	}
}
