namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// What a data validation accepts; the values are those of the BIFF Dv record.
	/// </summary>
	public enum DataValidationType
	{
		Any,
		Whole,
		Decimal,
		List,
		Date,
		Time,
		TextLength,
		Custom,
	}
}
