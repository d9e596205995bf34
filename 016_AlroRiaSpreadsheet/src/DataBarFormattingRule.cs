namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Draws a bar in the cells, as long as the value is large.
	/// </summary>
	public class DataBarFormattingRule : ConditionalFormattingRule
	{
		public SpreadsheetColor Color { get; set; }
	}
}
