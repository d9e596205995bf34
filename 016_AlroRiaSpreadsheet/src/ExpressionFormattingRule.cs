namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Formats the cells for which the formula is true.
	/// </summary>
	public class ExpressionFormattingRule : StandardConditionalFormattingRule
	{
	}
}
