namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Whether numbers are computed at full precision; they are.
	/// </summary>
	internal class CalcPrecisionRecord : UInt16Record
	{
		public CalcPrecisionRecord()
			: base(1)
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.CalcPrecision; }
		}
	}
}
