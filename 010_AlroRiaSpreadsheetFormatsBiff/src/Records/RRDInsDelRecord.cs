namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RRDInsDel record, kept as read and written back unchanged.
	/// </summary>
	internal class RRDInsDelRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RRDInsDel; }
		}
	}
}
