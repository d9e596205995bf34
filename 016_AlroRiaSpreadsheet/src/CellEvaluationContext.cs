namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A formula of a cell.
	/// </summary>
	public class CellEvaluationContext : EvaluationScope
	{
		private readonly Cell _cell;

		public CellEvaluationContext(Cell cell)
		{
			_cell = cell;
		}

		public override Worksheet Worksheet { get { return _cell.Worksheet; } }
		public override Cell Cell { get { return _cell; } }
	}
}
