using System.Collections.Generic;
using System.Linq;

namespace AlroRia.Spreadsheet.Expressions
{
	public static class ExpressionHelper
	{
		/// <summary>
		/// The expression and every expression inside it.
		/// </summary>
		public static IEnumerable<Expression> GetAllExpressions(this Expression expression)
		{
			return new[] { expression }.Concat(expression.GetSubExpressions());
		}
	}
}
