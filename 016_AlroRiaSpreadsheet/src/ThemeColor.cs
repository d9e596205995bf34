using AlroRia.Drawing;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A colour of the theme's colour scheme, lightened (tint above 0) or darkened (below 0).
	/// </summary>
	public class ThemeColor : SpreadsheetColor
	{
		public ThemeColor(ColorSchemeIndex index, double tint)
		{
			Index = index;
			Tint = tint;
		}

		public ColorSchemeIndex Index { get; private set; }
		public double Tint { get; private set; }

		public override bool Equals(object obj)
		{
			var other = obj as ThemeColor;
			return other != null && other.Index == Index && other.Tint == Tint;
		}

		public override int GetHashCode()
		{
			return (int)Index ^ Tint.GetHashCode();
		}

		public override string ToString()
		{
			return Index + " " + Tint;
		}
	}
}
