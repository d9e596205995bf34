using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A formula written for one cell, the top-left of the range it applies to.
	/// </summary>
	public class CellExpressionFormula : ExpressionFormula
	{
		public CellExpressionFormula(Expression expression, Cell cell)
			: base(expression)
		{
			Cell = cell;
		}

		public Cell Cell { get; private set; }
	}
}
