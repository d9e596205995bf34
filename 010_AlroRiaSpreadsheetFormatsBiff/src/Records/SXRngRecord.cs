namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXRng record, kept as read and written back unchanged.
	/// </summary>
	internal class SXRngRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXRng; }
		}
	}
}
