namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Formats the cells whose text ends with Text.
	/// </summary>
	public class EndsWithFormattingRule : TextFormattingRule
	{
	}
}
