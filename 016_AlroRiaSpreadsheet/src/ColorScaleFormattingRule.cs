namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Colours the cells along a scale by their values.
	/// </summary>
	public class ColorScaleFormattingRule : ConditionalFormattingRule
	{
		public ColorScale ColorScale { get; set; }
	}
}
