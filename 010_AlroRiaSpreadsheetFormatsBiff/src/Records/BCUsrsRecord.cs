namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The BCUsrs record, kept as read and written back unchanged.
	/// </summary>
	internal class BCUsrsRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.BCUsrs; }
		}
	}
}
