namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Formats the cells whose text does not contain Text.
	/// </summary>
	public class NotContainsTextFormattingRule : TextFormattingRule
	{
	}
}
