namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Shows an icon in the cells by their values.
	/// </summary>
	public class IconSetFormattingRule : ConditionalFormattingRule
	{
		public IconSet IconSet { get; set; }
	}
}
