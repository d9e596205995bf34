/*
 * Puts a range reference into a formula: evaluation and GetRange both resolve it against the
 * context's cell, and its text and referred sheet come from the reference.
 */
namespace AlroRia.Spreadsheet.Expressions
{
	public class RangeReferenceExpression : ReferenceExpression
	{
		public RangeReferenceExpression(RangeReference reference, Worksheet worksheet)
			: base(worksheet)
		{
			Reference = reference;
		}

		public RangeReference Reference { get; private set; }

		protected override Worksheet ReferredWorksheet { get { return Reference.Worksheet; } }

		public override object Evaluate(EvaluationContext context)
		{
			// Evaluates to the Range itself, not to its values.
			return Reference.GetRange(context.Cell);
		}

		public override Range GetRange(EvaluationContext context)
		{
			return Reference.GetRange(context.Cell);
		}

		internal override string GetReferenceText(Cell cell)
		{
			return Reference.GetText(cell);
		}
	}
}
