using System.Text;
using AlroRia.Spreadsheet.Internals;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// A reference in a formula of the given worksheet; it computes as the Cell or Range referred
	/// to, and its text names the referred sheet when that is another one.
	/// </summary>
	public abstract class ReferenceExpression : Expression
	{
		protected ReferenceExpression(Worksheet worksheet)
		{
			Worksheet = worksheet;
		}

		/// <summary>
		/// The worksheet of the formula; null when not known, then that of the cell is used.
		/// </summary>
		public Worksheet Worksheet { get; private set; }

		public abstract Range GetRange(EvaluationContext context);

		protected abstract Worksheet ReferredWorksheet { get; }

		internal abstract string GetReferenceText(Cell cell);

		internal override void AppendText(StringBuilder builder, Cell cell)
		{
			Worksheet owner = Worksheet ?? (cell == null ? null : cell.Worksheet);
			if (ReferredWorksheet != owner)
				builder.Append(ReferenceText.QuoteSheetName(ReferredWorksheet.Name)).Append('!');
			builder.Append(GetReferenceText(cell));
		}
	}
}
