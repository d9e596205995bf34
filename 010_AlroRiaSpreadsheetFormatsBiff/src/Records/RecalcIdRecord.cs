namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RecalcId record, kept as read and written back unchanged.
	/// </summary>
	internal class RecalcIdRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RecalcId; }
		}
	}
}
