namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// Where an expression is computed: the worksheet of the formula and its cell (null for a
	/// formula that belongs to no cell).
	/// </summary>
	public sealed class EvaluationContext
	{
		public EvaluationContext(Worksheet worksheet, Cell cell)
		{
			Worksheet = worksheet;
			Cell = cell;
		}

		public Worksheet Worksheet { get; private set; }
		public Cell Cell { get; private set; }
	}
}
