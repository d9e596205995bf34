namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Colours the cells along a scale by their values.
	/// </summary>
	public class ColorScaleFormattingRule : ConditionalFormattingRule
	{
		public ColorScaleFormattingRule()
		{
		}

		/// <summary>
		/// A two-colour scale from the lowest value to the highest.
		/// </summary>
		public ColorScaleFormattingRule(SpreadsheetColor low, SpreadsheetColor high)
		{
			ColorScale = new ColorScale();
			Add(ConditionalFormatValueObjectType.Minimum, null, low);
			Add(ConditionalFormatValueObjectType.Maximum, null, high);
		}

		/// <summary>
		/// A three-colour scale, its middle colour at the 50th percentile.
		/// </summary>
		public ColorScaleFormattingRule(SpreadsheetColor low, SpreadsheetColor middle, SpreadsheetColor high)
		{
			ColorScale = new ColorScale();
			Add(ConditionalFormatValueObjectType.Minimum, null, low);
			Add(ConditionalFormatValueObjectType.Percentile, "50", middle);
			Add(ConditionalFormatValueObjectType.Maximum, null, high);
		}

		private void Add(ConditionalFormatValueObjectType type, string value, SpreadsheetColor color)
		{
			ColorScale.Conditions.Add(new ConditionalFormatValueObject(type, value));
			ColorScale.Colors.Add(color);
		}

		public ColorScale ColorScale { get; set; }
	}
}
