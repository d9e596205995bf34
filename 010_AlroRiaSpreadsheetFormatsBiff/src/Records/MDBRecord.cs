namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The MDB record, kept as read and written back unchanged.
	/// </summary>
	internal class MDBRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.MDB; }
		}
	}
}
