namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// Negate and Positive are other names of Minus and Plus; the BIFF tokens use both.
	/// </summary>
	public enum UnaryOperatorType
	{
		Plus,
		Minus,
		Percent,
		Positive = Plus,
		Negate = Minus,
	}
}
