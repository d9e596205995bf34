/*
 * Wraps a single-cell reference as a formula expression; evaluating it returns the Cell object
 * itself, not its value.
 */
namespace AlroRia.Spreadsheet.Expressions
{
	public class CellReferenceExpression : ReferenceExpression
	{
		public CellReferenceExpression(CellReference reference, Worksheet worksheet)
			: base(worksheet)
		{
			Reference = reference;
		}

		public CellReference Reference { get; private set; }

		protected override Worksheet ReferredWorksheet { get { return Reference.Worksheet; } }

		public override object Evaluate(EvaluationContext context)
		{
			// Relative parts follow context.Cell, so one expression names different cells from
			// different formula cells.
			return Reference.GetCell(context.Cell);
		}

		public override Range GetRange(EvaluationContext context)
		{
			return new SingleCellRange(Reference.GetCell(context.Cell));
		}

		internal override string GetReferenceText(Cell cell)
		{
			return Reference.GetText(cell);
		}
	}
}
