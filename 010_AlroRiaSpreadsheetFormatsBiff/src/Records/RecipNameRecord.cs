namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RecipName record, kept as read and written back unchanged.
	/// </summary>
	internal class RecipNameRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RecipName; }
		}
	}
}
