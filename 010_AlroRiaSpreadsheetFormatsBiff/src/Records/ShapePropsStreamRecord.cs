namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The ShapePropsStream record, kept as read and written back unchanged.
	/// </summary>
	internal class ShapePropsStreamRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.ShapePropsStream; }
		}
	}
}
