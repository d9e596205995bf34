namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A colour of a gradient fill at a position from 0 to 1.
	/// </summary>
	public class GradientStop
	{
		public GradientStop(SpreadsheetColor color, double position)
		{
			Color = color;
			Position = position;
		}

		public SpreadsheetColor Color { get; private set; }
		public double Position { get; private set; }

		public override bool Equals(object obj)
		{
			var other = obj as GradientStop;
			return other != null && Equals(other.Color, Color) && other.Position == Position;
		}

		public override int GetHashCode()
		{
			return Position.GetHashCode();
		}
	}
}
