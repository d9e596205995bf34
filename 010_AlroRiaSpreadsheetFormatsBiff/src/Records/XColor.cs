using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The colour fields shared by full colour extensions, CF colours and gradient stops: a colour
	/// type, a 32-bit value (palette index, RGBA bytes or theme index) and a tint from -1 to 1.
	/// </summary>
	internal static class XColor
	{
		public static SpreadsheetColor ToColor(XColorType type, uint value, double tint)
		{
			switch (type)
			{
				case XColorType.XCLRINDEXED:
					return IndexedColor.FromIndex((ushort)value);
				case XColorType.XCLRRGB:
					return RgbColor.FromArgb((byte)(value >> 24), (byte)value, (byte)(value >> 8), (byte)(value >> 16));
				case XColorType.XCLRTHEMED:
					return new ThemeColor((ColorSchemeIndex)value, tint);
				default:
					return new AutomaticColor(true);
			}
		}

		/// <summary>
		/// Only colours that a palette index cannot hold need these fields.
		/// </summary>
		public static bool CanCreate(SpreadsheetColor color)
		{
			return color is RgbColor || color is ThemeColor;
		}

		public static XColorType TypeOf(SpreadsheetColor color)
		{
			if (color is IndexedColor) return XColorType.XCLRINDEXED;
			if (color is RgbColor) return XColorType.XCLRRGB;
			if (color is ThemeColor) return XColorType.XCLRTHEMED;
			return XColorType.XCLRAUTO;
		}

		public static uint GetValue(SpreadsheetColor color)
		{
			var indexed = color as IndexedColor;
			if (indexed != null) return indexed.Index;
			var rgb = color as RgbColor;
			if (rgb != null) return (uint)(rgb.R | (rgb.G << 8) | (rgb.B << 16) | (rgb.A << 24));
			var theme = color as ThemeColor;
			if (theme != null) return (uint)theme.Index;
			return 0;
		}

		public static double GetTint(SpreadsheetColor color)
		{
			var theme = color as ThemeColor;
			return theme != null ? theme.Tint : 0;
		}
	}
}
