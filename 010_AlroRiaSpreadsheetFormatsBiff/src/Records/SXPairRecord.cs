namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXPair record, kept as read and written back unchanged.
	/// </summary>
	internal class SXPairRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXPair; }
		}
	}
}
