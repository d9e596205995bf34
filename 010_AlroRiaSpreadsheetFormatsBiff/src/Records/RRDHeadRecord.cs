namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RRDHead record, kept as read and written back unchanged.
	/// </summary>
	internal class RRDHeadRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RRDHead; }
		}
	}
}
