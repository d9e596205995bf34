namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The ShtProps record, kept as read and written back unchanged.
	/// </summary>
	internal class ShtPropsRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.ShtProps; }
		}
	}
}
