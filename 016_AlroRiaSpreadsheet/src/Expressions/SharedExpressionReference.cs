/*
 * Lets a cell use a formula shared across a range: evaluation and text both run the top-left
 * expression with the target cell in place of the caller's, so relative references shift to it.
 */
using System.Collections.Generic;
using System.Text;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// The expression of a cell that uses a shared formula.
	/// </summary>
	public class SharedExpressionReference : Expression
	{
		public SharedExpressionReference(SharedExpression sharedExpression, Cell target)
		{
			SharedExpression = sharedExpression;
			Target = target;
		}

		public SharedExpression SharedExpression { get; private set; }
		public Cell Target { get; private set; }

		protected override IEnumerable<Expression> Children
		{
			get { yield return SharedExpression.TopLeftExpression; }
		}

		public override object Evaluate(EvaluationContext context)
		{
			// The passed context is ignored; the target's sheet and cell are used instead.
			return SharedExpression.TopLeftExpression.Evaluate(new EvaluationContext(Target.Worksheet, Target));
		}

		internal override void AppendText(StringBuilder builder, Cell cell)
		{
			SharedExpression.TopLeftExpression.AppendText(builder, Target);
		}
	}
}
