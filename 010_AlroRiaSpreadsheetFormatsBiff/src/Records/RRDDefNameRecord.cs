namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RRDDefName record, kept as read and written back unchanged.
	/// </summary>
	internal class RRDDefNameRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RRDDefName; }
		}
	}
}
