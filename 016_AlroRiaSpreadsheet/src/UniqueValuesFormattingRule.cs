namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Formats the cells whose value occurs once in the range.
	/// </summary>
	public class UniqueValuesFormattingRule : StandardConditionalFormattingRule
	{
	}
}
