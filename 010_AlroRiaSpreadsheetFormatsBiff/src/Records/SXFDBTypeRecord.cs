namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXFDBType record, kept as read and written back unchanged.
	/// </summary>
	internal class SXFDBTypeRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXFDBType; }
		}
	}
}
