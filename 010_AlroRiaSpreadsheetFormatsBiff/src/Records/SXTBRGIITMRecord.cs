namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXTBRGIITM record, kept as read and written back unchanged.
	/// </summary>
	internal class SXTBRGIITMRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXTBRGIITM; }
		}
	}
}
