namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The BRAI record, kept as read and written back unchanged.
	/// </summary>
	internal class BRAIRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.BRAI; }
		}
	}
}
