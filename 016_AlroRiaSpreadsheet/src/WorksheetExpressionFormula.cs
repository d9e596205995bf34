using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A formula of a worksheet that belongs to no particular cell.
	/// </summary>
	public class WorksheetExpressionFormula : ExpressionFormula
	{
		public WorksheetExpressionFormula(Expression expression, Worksheet worksheet)
			: base(expression)
		{
			Worksheet = worksheet;
		}

		public Worksheet Worksheet { get; private set; }
	}
}
