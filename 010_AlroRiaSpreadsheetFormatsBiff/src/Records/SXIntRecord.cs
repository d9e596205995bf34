namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXInt record, kept as read and written back unchanged.
	/// </summary>
	internal class SXIntRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXInt; }
		}
	}
}
