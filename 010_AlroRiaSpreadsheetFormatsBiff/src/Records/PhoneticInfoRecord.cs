namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The PhoneticInfo record, kept as read and written back unchanged.
	/// </summary>
	internal class PhoneticInfoRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.PhoneticInfo; }
		}
	}
}
