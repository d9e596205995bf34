namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Counts of added and deleted menu items, none.
	/// </summary>
	internal class MMSRecord : UInt16Record
	{
		public MMSRecord()
			: base(0)
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Mms; }
		}
	}
}
