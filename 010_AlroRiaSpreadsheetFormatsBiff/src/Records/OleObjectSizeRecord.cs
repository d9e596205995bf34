namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The OleObjectSize record, kept as read and written back unchanged.
	/// </summary>
	internal class OleObjectSizeRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.OleObjectSize; }
		}
	}
}
