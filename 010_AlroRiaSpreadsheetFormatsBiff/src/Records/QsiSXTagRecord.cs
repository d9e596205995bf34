namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The QsiSXTag record, kept as read and written back unchanged.
	/// </summary>
	internal class QsiSXTagRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.QsiSXTag; }
		}
	}
}
