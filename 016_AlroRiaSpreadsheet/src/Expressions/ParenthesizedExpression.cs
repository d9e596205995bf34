/*
 * Wraps one inner expression so the parentheses of a formula are kept: evaluation passes straight
 * through, the inner expression is the only child, and text puts it back between brackets.
 */
using System.Collections.Generic;
using System.Text;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// An expression written between parentheses; it computes as the expression inside.
	/// </summary>
	public class ParenthesizedExpression : Expression
	{
		public ParenthesizedExpression(Expression inner)
		{
			Inner = inner;
		}

		public Expression Inner { get; private set; }

		protected override IEnumerable<Expression> Children
		{
			get { yield return Inner; }
		}

		public override object Evaluate(EvaluationContext context)
		{
			return Inner.Evaluate(context);
		}

		internal override void AppendText(StringBuilder builder, Cell cell)
		{
			builder.Append('(');
			Inner.AppendText(builder, cell);
			builder.Append(')');
		}
	}
}
