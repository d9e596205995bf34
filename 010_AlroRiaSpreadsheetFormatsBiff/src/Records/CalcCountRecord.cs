namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The most iterations of an iterative calculation.
	/// </summary>
	internal class CalcCountRecord : UInt16Record
	{
		public CalcCountRecord()
			: base(100)
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.CalcCount; }
		}
	}
}
