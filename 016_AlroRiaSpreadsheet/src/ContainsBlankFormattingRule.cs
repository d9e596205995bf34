namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Formats the blank cells.
	/// </summary>
	public class ContainsBlankFormattingRule : StandardConditionalFormattingRule
	{
	}
}
