namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Formats the cells above the average of the range.
	/// </summary>
	public class AboveAverageFormattingRule : StandardConditionalFormattingRule
	{
	}
}
