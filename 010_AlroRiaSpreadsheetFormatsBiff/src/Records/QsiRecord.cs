namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The Qsi record, kept as read and written back unchanged.
	/// </summary>
	internal class QsiRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Qsi; }
		}
	}
}
