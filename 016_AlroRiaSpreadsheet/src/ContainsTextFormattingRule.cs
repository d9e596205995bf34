namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Formats the cells whose text contains Text.
	/// </summary>
	public class ContainsTextFormattingRule : TextFormattingRule
	{
	}
}
