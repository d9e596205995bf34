namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Formats the cells whose value occurs more than once in the range.
	/// </summary>
	public class DuplicateValuesFormattingRule : StandardConditionalFormattingRule
	{
	}
}
