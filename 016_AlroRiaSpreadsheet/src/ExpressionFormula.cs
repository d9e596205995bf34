using AlroRia.Spreadsheet.Expressions;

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
	}
}
