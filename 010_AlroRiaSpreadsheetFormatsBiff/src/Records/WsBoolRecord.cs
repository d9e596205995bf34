namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Worksheet options: outline symbols shown, summary rows below and columns right, automatic page breaks.
	/// </summary>
	internal class WsBoolRecord : UInt16Record
	{
		public WsBoolRecord()
			: base(0x04C1)
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.WsBool; }
		}
	}
}
