namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SxFilt record, kept as read and written back unchanged.
	/// </summary>
	internal class SxFiltRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SxFilt; }
		}
	}
}
