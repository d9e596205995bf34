namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SxView record, kept as read and written back unchanged.
	/// </summary>
	internal class SxViewRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SxView; }
		}
	}
}
