namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SxBool record, kept as read and written back unchanged.
	/// </summary>
	internal class SxBoolRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SxBool; }
		}
	}
}
