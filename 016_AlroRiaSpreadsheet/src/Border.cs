namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// One side of a cell border: its line and colour (null for the automatic colour).
	/// </summary>
	public class Border
	{
		public Border(BorderStyle style, SpreadsheetColor color)
		{
			Style = style;
			Color = color;
		}

		public Border()
		{
		}

		/// <summary>
		/// A border of the style in the automatic colour.
		/// </summary>
		public static Border Create(BorderStyle style)
		{
			return new Border(style, new AutomaticColor(true));
		}

		public BorderStyle Style { get; set; }
		public SpreadsheetColor Color { get; set; }

		/// <summary>
		/// The colour to draw the border with; black when it has none.
		/// </summary>
		public System.Windows.Media.Color GetWPFColor(AlroRia.Drawing.ColorScheme scheme)
		{
			return Color != null ? Color.GetColor(scheme) : System.Windows.Media.Colors.Black;
		}

		public override bool Equals(object obj)
		{
			var other = obj as Border;
			return other != null && other.Style == Style && Equals(other.Color, Color);
		}

		public override int GetHashCode()
		{
			return (int)Style;
		}
	}
}
