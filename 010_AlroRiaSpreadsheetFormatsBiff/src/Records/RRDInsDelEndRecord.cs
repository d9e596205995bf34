namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RRDInsDelEnd record, kept as read and written back unchanged.
	/// </summary>
	internal class RRDInsDelEndRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RRDInsDelEnd; }
		}
	}
}
