using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Internals;
using AlroRia.Spreadsheet.Parsing;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A rule that applies a differential style to the cells its formulas accept.
	/// </summary>
	public abstract class StandardConditionalFormattingRule : ConditionalFormattingRule
	{
		public DifferentialStyleRecord DifferentialStyleRecord { get; set; }
		public ExpressionFormula FormulaObject1 { get; set; }
		public ExpressionFormula FormulaObject2 { get; set; }

		private string _formula1;

		/// <summary>
		/// The text of the first formula, without "="; a text set is read when the rule is applied
		/// to a range.
		/// </summary>
		public string Formula1
		{
			get { return _formula1 ?? (FormulaObject1 != null ? FormulaObject1.Expression.GetText((Cell)null) : null); }
			set { _formula1 = value; }
		}

		/// <summary>
		/// Reads the formula text set, for the range starting at the cell.
		/// </summary>
		internal void Bind(Cell cell)
		{
			if (_formula1 == null)
				return;
			FormulaObject1 = new CellExpressionFormula(new GenericParser().Parse(_formula1, cell.Worksheet), cell);
			_formula1 = null;
		}

		/// <summary>
		/// The value of a formula of the rule for a cell of the formatting's range: written for the
		/// range's top-left cell, its relative references move as far as the cell lies from it.
		/// </summary>
		internal static object GetValue(ExpressionFormula formula, Cell cell, ConditionalFormatting formatting)
		{
			var context = new EvaluationContext(cell.Worksheet, cell);
			return Values.ToCellValue(formula.At(formatting.ReferenceCell, cell).Evaluate(context), context);
		}

		/// <summary>
		/// The fill the rule gives the cells.
		/// </summary>
		public Fill Background
		{
			get { return DifferentialStyleRecord != null ? DifferentialStyleRecord.Background : null; }
			set { (DifferentialStyleRecord ?? (DifferentialStyleRecord = new DifferentialStyleRecord())).Background = value; }
		}

		/// <summary>
		/// A copy with a copy of its style, that can be changed apart.
		/// </summary>
		public StandardConditionalFormattingRule Clone()
		{
			var rule = (StandardConditionalFormattingRule)MemberwiseClone();
			if (DifferentialStyleRecord != null)
				rule.DifferentialStyleRecord = DifferentialStyleRecord.Clone();
			return rule;
		}
	}
}
