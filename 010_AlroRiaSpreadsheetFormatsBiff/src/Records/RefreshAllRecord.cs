namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Whether external data is refreshed when the file opens; it is not.
	/// </summary>
	internal class RefreshAllRecord : UInt16Record
	{
		public RefreshAllRecord()
			: base(0)
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RefreshAll; }
		}
	}
}
