namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Formats the cells holding no error.
	/// </summary>
	public class NotContainsErrorsFormattingRule : StandardConditionalFormattingRule
	{
	}
}
