using System;
using System.Windows.Media;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A colour of the theme's colour scheme, lightened (tint above 0) or darkened (below 0).
	/// </summary>
	public class ThemeColor : SpreadsheetColor
	{
		public ThemeColor(ColorSchemeIndex index, double tint = 0)
		{
			Index = index;
			Tint = tint;
		}

		/// <summary>
		/// No tint (null) is the plain scheme colour.
		/// </summary>
		public ThemeColor(ColorSchemeIndex index, double? tint)
			: this(index, tint ?? 0)
		{
		}

		public ColorSchemeIndex Index { get; private set; }
		public double Tint { get; private set; }

		/// <summary>
		/// The scheme colour lightened towards white by a positive tint, darkened towards black
		/// by a negative one.
		/// </summary>
		public override Color GetColor(ColorScheme scheme)
		{
			Color c = (scheme ?? ColorScheme.Office).GetColor((SchemeColorValue)(int)Index);
			return Color.FromArgb(c.A, Tinted(c.R), Tinted(c.G), Tinted(c.B));
		}

		private byte Tinted(byte value)
		{
			return (byte)Math.Round(Tint < 0 ? value * (1 + Tint) : value + (255 - value) * Tint);
		}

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
