namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The MDXTuple record, kept as read and written back unchanged.
	/// </summary>
	internal class MDXTupleRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.MDXTuple; }
		}
	}
}
