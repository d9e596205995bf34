using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Parsing;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A formula of a conditional format or a data validation: its expression and where it is
	/// computed.
	/// </summary>
	public abstract class ExpressionFormula
	{
		protected ExpressionFormula(Expression expression)
		{
			Expression = expression;
		}

		public Expression Expression { get; private set; }

		/// <summary>
		/// The expression, written for the origin cell, with its relative references moved as far
		/// as the cell lies from it; a constant stays as it is.
		/// </summary>
		internal Expression At(Cell origin, Cell cell)
		{
			return cell == origin || Expression is ConstantExpression ? Expression
				: new GenericParser { Offset = cell.Address - origin.Address }.Parse(Expression.GetText(origin), cell.Worksheet);
		}
	}
}
