namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Formats the cells whose date falls in a period (today, last week, ...); the formula tests it.
	/// </summary>
	public class TimePeriodFormattingRule : StandardConditionalFormattingRule
	{
	}
}
