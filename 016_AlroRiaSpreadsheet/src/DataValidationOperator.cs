namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// How a data validation compares an entry with its formulas; the values are those of the BIFF Dv record.
	/// </summary>
	public enum DataValidationOperator
	{
		Between,
		NotBetween,
		Equal,
		NotEqual,
		GreaterThan,
		LessThan,
		GreaterThanOrEqual,
		LessThanOrEqual,
	}
}
