namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The CatLab record, kept as read and written back unchanged.
	/// </summary>
	internal class CatLabRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.CatLab; }
		}
	}
}
