namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Formats the cells whose text begins with Text.
	/// </summary>
	public class BeginsWithFormattingRule : TextFormattingRule
	{
	}
}
