namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The HFPicture record, kept as read and written back unchanged.
	/// </summary>
	internal class HFPictureRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.HFPicture; }
		}
	}
}
