namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXStreamID record, kept as read and written back unchanged.
	/// </summary>
	internal class SxStreamIdRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXStreamID; }
		}
	}
}
