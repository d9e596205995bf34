namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SerParent record, kept as read and written back unchanged.
	/// </summary>
	internal class SerParentRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SerParent; }
		}
	}
}
