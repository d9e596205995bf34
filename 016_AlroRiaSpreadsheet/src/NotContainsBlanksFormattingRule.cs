namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Formats the cells that are not blank.
	/// </summary>
	public class NotContainsBlanksFormattingRule : StandardConditionalFormattingRule
	{
	}
}
