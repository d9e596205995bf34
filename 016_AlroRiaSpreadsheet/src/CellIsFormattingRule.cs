namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Formats the cells whose value compares with the formulas as the operator says.
	/// </summary>
	public class CellIsFormattingRule : StandardConditionalFormattingRule
	{
		public ConditionalFormattingOperator Operator { get; set; }
	}
}
