namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The NameFnGrp12 record, kept as read and written back unchanged.
	/// </summary>
	internal class NameFnGrp12Record : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.NameFnGrp12; }
		}
	}
}
