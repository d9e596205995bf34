namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The NamePublish record, kept as read and written back unchanged.
	/// </summary>
	internal class NamePublishRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.NamePublish; }
		}
	}
}
