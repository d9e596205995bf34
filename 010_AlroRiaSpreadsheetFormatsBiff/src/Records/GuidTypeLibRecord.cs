namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The GUIDTypeLib record, kept as read and written back unchanged.
	/// </summary>
	internal class GuidTypeLibRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.GUIDTypeLib; }
		}
	}
}
