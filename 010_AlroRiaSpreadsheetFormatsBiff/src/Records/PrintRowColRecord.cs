namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Whether row and column headings are printed; they are not.
	/// </summary>
	internal class PrintRowColRecord : UInt16Record
	{
		public PrintRowColRecord()
			: base(0)
		{
		}

		public PrintRowColRecord(Worksheet worksheet)
			: this()
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.PrintRowCol; }
		}
	}
}
