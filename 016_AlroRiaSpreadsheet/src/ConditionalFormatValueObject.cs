namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A threshold of a colour scale, data bar or icon set: a number, a percent, a percentile, a
	/// formula, or the minimum or maximum of the range.
	/// </summary>
	public class ConditionalFormatValueObject
	{
		public ConditionalFormatValueObject(ConditionalFormatValueObjectType type, string value)
		{
			Type = type;
			Value = value;
		}

		public ConditionalFormatValueObjectType Type { get; private set; }

		/// <summary>
		/// The number or formula text; null for the minimum and the maximum.
		/// </summary>
		public string Value { get; private set; }

		/// <summary>
		/// Whether a value equal to the threshold passes it (for icon sets).
		/// </summary>
		public bool GreaterThanOrEqual { get; set; } = true;
	}
}
