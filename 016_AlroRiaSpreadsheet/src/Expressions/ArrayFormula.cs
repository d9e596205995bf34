namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// One formula entered over a range ({=...}); each cell of the range shows the element of
	/// the result at its own position.
	/// </summary>
	public class ArrayFormula
	{
		public ArrayFormula(Range range, Expression expression)
		{
			Range = range;
			Expression = expression;
		}

		public Range Range { get; private set; }
		public Expression Expression { get; private set; }
	}
}
