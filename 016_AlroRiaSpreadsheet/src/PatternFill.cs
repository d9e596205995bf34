namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A pattern drawn in the foreground colour over the background colour; a solid fill shows the
	/// foreground colour alone. Fills with the same values are equal.
	/// </summary>
	public class PatternFill : Fill
	{
		public PatternFill(PatternType type)
		{
			Type = type;
		}

		/// <summary>
		/// A solid fill of the colour.
		/// </summary>
		public PatternFill(SpreadsheetColor color)
			: this(color, null, PatternType.Solid)
		{
		}

		public PatternFill(SpreadsheetColor foregroundColor, SpreadsheetColor backgroundColor, PatternType type)
		{
			ForegroundColor = foregroundColor;
			BackgroundColor = backgroundColor;
			Type = type;
		}

		/// <summary>
		/// A solid fill of the colour given as background colour, as conditional formats keep
		/// it.
		/// </summary>
		public static PatternFill NewBackgroundSolidFill(SpreadsheetColor color)
		{
			return new PatternFill(null, color, PatternType.Solid);
		}

		/// <summary>
		/// The colour a solid fill shows: its foreground colour, else its background colour.
		/// </summary>
		public SpreadsheetColor GetColor()
		{
			return ForegroundColor ?? BackgroundColor;
		}

		public PatternType Type { get; private set; }
		public SpreadsheetColor ForegroundColor { get; private set; }
		public SpreadsheetColor BackgroundColor { get; private set; }

		public override bool Equals(object obj)
		{
			var other = obj as PatternFill;
			return other != null && other.Type == Type && Equals(other.ForegroundColor, ForegroundColor) && Equals(other.BackgroundColor, BackgroundColor);
		}

		public override int GetHashCode()
		{
			return (int)Type ^ (ForegroundColor != null ? ForegroundColor.GetHashCode() : 0);
		}
	}
}
