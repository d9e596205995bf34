using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// A node of a formula. Evaluating gives a value (double, string, bool, Error, IArray, null)
	/// or, for references, the Cell or Range referred to.
	/// </summary>
	public abstract class Expression
	{
		public abstract object Evaluate(EvaluationContext context);

		/// <summary>
		/// The expressions directly inside this one.
		/// </summary>
		protected virtual IEnumerable<Expression> Children
		{
			get { return Enumerable.Empty<Expression>(); }
		}

		/// <summary>
		/// Every expression inside this one, at any depth, each before its own children; the
		/// expression itself is not included.
		/// </summary>
		public IEnumerable<Expression> GetSubExpressions()
		{
			foreach (Expression child in Children)
			{
				yield return child;
				foreach (Expression sub in child.GetSubExpressions())
					yield return sub;
			}
		}

		internal abstract void AppendText(StringBuilder builder, Cell cell);

		/// <summary>
		/// The formula text without "=", relative references placed against the cell.
		/// </summary>
		public string GetText(Cell cell)
		{
			var builder = new StringBuilder();
			AppendText(builder, cell);
			return builder.ToString();
		}

		public string GetText(TextContext context)
		{
			return GetText(context.Scope.Cell);
		}

		/// <summary>
		/// The value of the expression where the scope stands; references give their Cell or
		/// Range.
		/// </summary>
		public object GetObject(EvaluationScope scope)
		{
			return Evaluate(new EvaluationContext(scope.Worksheet, scope.Cell));
		}

		/// <summary>
		/// The ranges read by this expression and the ones inside it, those of the defined names
		/// it uses included.
		/// </summary>
		internal IEnumerable<Range> GetReferencedRanges(EvaluationContext context)
		{
			var expressions = new[] { this }.Concat(GetSubExpressions()).ToList();
			return expressions.OfType<ReferenceExpression>().Select(r => r.GetRange(context)).Where(r => r != null)
				.Concat(expressions.OfType<NameExpression>().Select(n => n.GetDefinedName(context)).Where(n => n != null)
					.SelectMany(n => n.Expression.GetReferencedRanges(context)));
		}

		public override string ToString()
		{
			return GetText((Cell)null);
		}
	}
}
