namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The MsoDrawingSelection record, kept as read and written back unchanged.
	/// </summary>
	internal class MsoDrawingSelectionRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.MsoDrawingSelection; }
		}
	}
}
