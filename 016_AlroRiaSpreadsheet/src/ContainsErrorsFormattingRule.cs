namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Formats the cells holding an error.
	/// </summary>
	public class ContainsErrorsFormattingRule : StandardConditionalFormattingRule
	{
	}
}
