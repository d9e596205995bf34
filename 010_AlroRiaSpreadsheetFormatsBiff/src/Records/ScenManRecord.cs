namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The ScenMan record, kept as read and written back unchanged.
	/// </summary>
	internal class ScenManRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.ScenMan; }
		}
	}
}
