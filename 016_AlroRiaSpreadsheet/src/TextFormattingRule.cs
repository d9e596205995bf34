namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Formats the cells by the text they hold; the formula tests it.
	/// </summary>
	public abstract class TextFormattingRule : StandardConditionalFormattingRule
	{
		public string Text { get; set; }
	}
}
