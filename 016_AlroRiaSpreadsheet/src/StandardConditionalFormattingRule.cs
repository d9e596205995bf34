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
	}
}
