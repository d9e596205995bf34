namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXTbl record, kept as read and written back unchanged.
	/// </summary>
	internal class SXTblRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXTbl; }
		}
	}
}
