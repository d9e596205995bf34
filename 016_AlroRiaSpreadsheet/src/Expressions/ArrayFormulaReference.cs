using System.Collections.Generic;
using System.Text;
using AlroRia.Spreadsheet.Internals;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// The expression of a cell inside an array formula's range.
	/// </summary>
	public class ArrayFormulaReference : Expression
	{
		public ArrayFormulaReference(ArrayFormula arrayFormula)
		{
			ArrayFormula = arrayFormula;
		}

		public ArrayFormula ArrayFormula { get; private set; }

		protected override IEnumerable<Expression> Children
		{
			get { yield return ArrayFormula.Expression; }
		}

		/// <summary>
		/// The element at the cell's offset from the top-left of the range; an array of one row
		/// or column repeats along the other direction, and an offset beyond it gives #N/A.
		/// </summary>
		public override object Evaluate(EvaluationContext context)
		{
			Range range = ArrayFormula.Range;
			object result = ArrayFormula.Expression.Evaluate(new EvaluationContext(range.Worksheet, range.TopLeftCell));
			IArray array = Values.AsArray(result);
			if (array == null)
				return result;
			CellRelativeAddress offset = context.Cell.Address - range.Address.TopLeft;
			return Values.Element(array, offset.Row, offset.Column);
		}

		internal override void AppendText(StringBuilder builder, Cell cell)
		{
			ArrayFormula.Expression.AppendText(builder, ArrayFormula.Range.TopLeftCell);
		}
	}
}
