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

		public BorderStyle Style { get; private set; }
		public SpreadsheetColor Color { get; private set; }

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
