namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The PicF record, kept as read and written back unchanged.
	/// </summary>
	internal class PicFRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.PicF; }
		}
	}
}
