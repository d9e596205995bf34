namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The borders of a cell; a side without border is null. Diagonal is the line of both
	/// diagonals when they share it, DiagonalDown and DiagonalUp each one alone.
	/// </summary>
	public class Borders
	{
		public Borders()
		{
		}

		/// <summary>
		/// The same border on the four sides.
		/// </summary>
		public Borders(Border border)
		{
			Left = Right = Top = Bottom = border;
		}

		public Border Left { get; set; }
		public Border Right { get; set; }
		public Border Top { get; set; }
		public Border Bottom { get; set; }
		public Border Diagonal { get; set; }
		public Border DiagonalDown { get; set; }
		public Border DiagonalUp { get; set; }

		public override bool Equals(object obj)
		{
			var other = obj as Borders;
			return other != null && Equals(other.Left, Left) && Equals(other.Right, Right) && Equals(other.Top, Top) && Equals(other.Bottom, Bottom)
				&& Equals(other.Diagonal, Diagonal) && Equals(other.DiagonalDown, DiagonalDown) && Equals(other.DiagonalUp, DiagonalUp);
		}

		public override int GetHashCode()
		{
			return (Left != null ? Left.GetHashCode() : 0) ^ (Top != null ? Top.GetHashCode() << 4 : 0);
		}
	}
}
