/*
 * Turns a Fill and a ColorScheme into one WPF brush, both for XAML multi-bindings and for
 * FillPainter through GetBrush. Results are cached statically per Fill, and the cache is dropped
 * whenever a different scheme arrives. Pattern fills other than None and Solid become one solid
 * colour averaged from their two colours, not a tiled pattern.
 */
namespace AlroRia.Spreadsheet.UI.Internals
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Globalization;
	using System.Windows.Data;
	using System.Windows.Media;
	using AlroRia.Drawing;

	public class FillToBrushConverter : IMultiValueConverter
	{
		public Brush DefaultBrush { get; set; }

		/// <summary>
		/// The cache belongs to this scheme, so alternating between two schemes rebuilds every
		/// brush on each switch.
		/// </summary>
		static ColorScheme _lastColorScheme;
		static Dictionary<Fill, Brush> _backgroundCache = new Dictionary<Fill, Brush>();

		internal static Brush GetBrush(Fill fill, ColorScheme colorScheme)
		{
			if (_lastColorScheme != colorScheme)
			{
				_backgroundCache = new Dictionary<Fill, Brush>();
				_lastColorScheme = colorScheme;
			}
			Dictionary<Fill, Brush> biers = _backgroundCache;
			// A null fill returns null only after any scheme change has already reset the cache.
			if (fill == null)
				return null;

    		Brush res;
			// Hits depend on Fill's equality, so equal fills share one brush instance.
			if (biers.TryGetValue(fill, out res))
				return res;

			// находим нужный цвет
			res = getBrushImp(colorScheme, fill);
			biers.Add(fill, res);
			return res;
		}

		private static Brush getBrushImp(ColorScheme colorScheme, Fill f)
		{
			PatternFill pf = f as PatternFill;
			if (pf != null)
			{
				return getPatternBrush(pf, colorScheme);
			}

			if (f is GradientFill)
			{
				return ColorToBrushConverter.GetBrushFromGradient((GradientFill)f, colorScheme);
			}

			Debug.WriteLine("Unable to convert " + f);
			// A fill that is neither a pattern nor a gradient shows as pink and writes a debug
			// line.
			return Brushes.Pink;
		}

		private static Brush getPatternBrush(PatternFill f, ColorScheme colorScheme)
		{
			if (f.Type == PatternType.Solid)
				if (f.ForegroundColor == null)
					return Brushes.Black;
				else
					return ColorToBrushConverter.GetBrush(f.GetColor(), colorScheme);

			if (f.Type == PatternType.None)
				return Brushes.Transparent;

			// одного цвета недостаточно - два
			var fg = ColorToBrushConverter.GetBrush(f.ForegroundColor, colorScheme);
			var bg = ColorToBrushConverter.GetBrush(f.BackgroundColor, colorScheme);
			return realPatternBrush(f.Type, bg, fg);
		}

		/// <summary>
		/// Averages each channel with integer division. Black (255,0,0,0) with white
		/// (255,255,255,255) gives (255,127,127,127). Two bytes sum to at most 510, so the half
		/// always fits a byte. A missing foreground becomes black for pattern types, and a missing
		/// background becomes transparent.
		/// </summary>
		private static Brush realPatternBrush(PatternType type, SolidColorBrush backgroundBrush, SolidColorBrush foregroundBrush)
		{
			if (backgroundBrush == null)
				backgroundBrush = Brushes.Transparent;

			if (foregroundBrush == null)
			{
				switch (type)
				{
					case PatternType.None:
					case PatternType.Solid:
						foregroundBrush = Brushes.Transparent;
						break;

					default:
						foregroundBrush = Brushes.Black;
						break;
				}
			}

			Color c = Color.FromArgb(
				(byte)((backgroundBrush.Color.A + foregroundBrush.Color.A) / 2),
				(byte)((backgroundBrush.Color.R + foregroundBrush.Color.R) / 2),
				(byte)((backgroundBrush.Color.G + foregroundBrush.Color.G) / 2),
				(byte)((backgroundBrush.Color.B + foregroundBrush.Color.B) / 2));

			return new SolidColorBrush(c);
		}

		/// <summary>
		/// values[0] holds the Fill and values[1] the ColorScheme. A null fill or a null brush
		/// yields DefaultBrush.
		/// </summary>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			var csfill = StrictConverter.Convert<Fill>(values[0]);
			if (csfill == null)
				return DefaultBrush;

			ColorScheme colorScheme = StrictConverter.Convert<ColorScheme>(values[1]);
			Brush res = GetBrush(csfill, colorScheme);
			if (res == null)
				res = DefaultBrush;
			return res;
		}

		/// <summary>
		/// One-way only; converting back throws.
		/// </summary>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
