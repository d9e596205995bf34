namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The reference style of formulas: A1.
	/// </summary>
	internal class CalcRefModeRecord : UInt16Record
	{
		public CalcRefModeRecord()
			: base(1)
		{
		}

		public CalcRefModeRecord(Worksheet worksheet)
			: this()
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.CalcRefMode; }
		}
	}
}
