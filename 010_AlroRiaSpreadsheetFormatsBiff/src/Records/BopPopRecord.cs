namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The BopPop record, kept as read and written back unchanged.
	/// </summary>
	internal class BopPopRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.BopPop; }
		}
	}
}
