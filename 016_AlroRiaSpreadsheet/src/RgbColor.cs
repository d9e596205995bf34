using System.Windows.Media;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A colour given by its alpha, red, green and blue values.
	/// </summary>
	public class RgbColor : SpreadsheetColor
	{
		// The colour as its four bytes; Color gives it as a WPF Color.
		private readonly byte _a, _r, _g, _b;

		private RgbColor(byte a, byte r, byte g, byte b)
		{
			_a = a;
			_r = r;
			_g = g;
			_b = b;
		}

		public RgbColor(Color color)
			: this(color.A, color.R, color.G, color.B)
		{
		}

		public static RgbColor FromArgb(byte a, byte r, byte g, byte b)
		{
			return new RgbColor(a, r, g, b);
		}

		public byte A { get { return _a; } }
		public byte R { get { return _r; } }
		public byte G { get { return _g; } }
		public byte B { get { return _b; } }

		public Color Color
		{
			get { return Color.FromArgb(_a, _r, _g, _b); }
		}

		public override Color GetColor(AlroRia.Drawing.ColorScheme scheme)
		{
			return Color;
		}

		public override bool Equals(object obj)
		{
			var other = obj as RgbColor;
			return other != null && other.GetType() == GetType() && other._a == _a && other._r == _r && other._g == _g && other._b == _b;
		}

		public override int GetHashCode()
		{
			return (_a << 24) | (_r << 16) | (_g << 8) | _b;
		}

		public override string ToString()
		{
			return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", _a, _r, _g, _b);
		}
	}
}
