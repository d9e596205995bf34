namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The Plv2 record, kept as read and written back unchanged.
	/// </summary>
	internal class PlvRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Plv2; }
		}
	}
}
