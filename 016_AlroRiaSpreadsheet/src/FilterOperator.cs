namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// How a custom filter compares the values of a column with its value.
	/// </summary>
	public enum FilterOperator
	{
		Equal,
		NotEqual,
		LessThan,
		LessThanOrEqual,
		GreaterThan,
		GreaterThanOrEqual,
	}
}
