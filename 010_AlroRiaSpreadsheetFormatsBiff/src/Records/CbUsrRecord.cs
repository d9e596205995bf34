namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The CbUsr record, kept as read and written back unchanged.
	/// </summary>
	internal class CbUsrRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.CbUsr; }
		}
	}
}
