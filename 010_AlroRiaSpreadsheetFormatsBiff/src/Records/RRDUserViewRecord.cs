namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RRDUserView record, kept as read and written back unchanged.
	/// </summary>
	internal class RRDUserViewRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RRDUserView; }
		}
	}
}
