namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The BopPopCustom record, kept as read and written back unchanged.
	/// </summary>
	internal class BopPopCustomRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.BopPopCustom; }
		}
	}
}
