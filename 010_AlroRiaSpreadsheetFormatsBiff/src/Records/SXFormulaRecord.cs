namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The SXFormula record, kept as read and written back unchanged.
	/// </summary>
	internal class SXFormulaRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.SXFormula; }
		}
	}
}
