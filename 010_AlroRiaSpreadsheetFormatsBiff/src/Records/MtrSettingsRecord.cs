namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The MTRSettings record, kept as read and written back unchanged.
	/// </summary>
	internal class MtrSettingsRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.MTRSettings; }
		}
	}
}
