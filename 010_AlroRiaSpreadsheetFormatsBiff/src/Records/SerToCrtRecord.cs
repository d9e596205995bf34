namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SerToCrt record, kept as read and written back unchanged.
	/// </summary>
	internal class SerToCrtRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SerToCrt; }
		}
	}
}
