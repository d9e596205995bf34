namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Whether gridlines are printed; they are not.
	/// </summary>
	internal class PrintGridRecord : UInt16Record
	{
		public PrintGridRecord()
			: base(0)
		{
		}

		public PrintGridRecord(Worksheet worksheet)
			: this()
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.PrintGrid; }
		}
	}
}
