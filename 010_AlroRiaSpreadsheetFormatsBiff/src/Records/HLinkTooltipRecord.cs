namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The HLinkTooltip record, kept as read and written back unchanged.
	/// </summary>
	internal class HLinkTooltipRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.HLinkTooltip; }
		}
	}
}
