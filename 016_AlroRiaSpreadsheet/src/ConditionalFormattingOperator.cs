namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The comparison of a cell-value conditional format.
	/// </summary>
	public enum ConditionalFormattingOperator
	{
		Between,
		NotBetween,
		EqualTo,
		NotEqualTo,
		GreaterThan,
		LessThan,
		GreaterThanOrEqualTo,
		LessThanOrEqualTo,
		ContainsText,
		NotContains,
		BeginsWith,
		EndsWith,
	}
}
