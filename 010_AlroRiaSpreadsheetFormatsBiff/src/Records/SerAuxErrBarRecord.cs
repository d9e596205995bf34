namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SerAuxErrBar record, kept as read and written back unchanged.
	/// </summary>
	internal class SerAuxErrBarRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SerAuxErrBar; }
		}
	}
}
