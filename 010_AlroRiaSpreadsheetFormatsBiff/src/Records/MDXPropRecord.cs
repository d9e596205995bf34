namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The MDXProp record, kept as read and written back unchanged.
	/// </summary>
	internal class MDXPropRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.MDXProp; }
		}
	}
}
