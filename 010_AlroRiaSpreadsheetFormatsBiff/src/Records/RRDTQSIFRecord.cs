namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RRDTQSIF record, kept as read and written back unchanged.
	/// </summary>
	internal class RRDTQSIFRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RRDTQSIF; }
		}
	}
}
