namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Whether the workbook is computed before it is saved; it is.
	/// </summary>
	internal class CalcSaveRecalcRecord : UInt16Record
	{
		public CalcSaveRecalcRecord()
			: base(1)
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.CalcSaveRecalc; }
		}
	}
}
