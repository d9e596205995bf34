using System.Linq;
using System.Windows;
using System.Windows.Media;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// Turns sheet colours and gradient fills into WPF brushes for a colour scheme.
	/// </summary>
	internal static class ColorToBrushConverter
	{
		/// <summary>
		/// Null when there is no colour, so callers can pick their own default.
		/// </summary>
		public static SolidColorBrush GetBrush(SpreadsheetColor color, ColorScheme scheme)
		{
			if (color == null)
				return null;
			var brush = new SolidColorBrush(color.GetColor(scheme));
			brush.Freeze();
			return brush;
		}

		/// <summary>
		/// A linear fill runs along its angle in degrees; a rectangular (path) fill spreads from
		/// the point given by its Left and Top fractions.
		/// </summary>
		public static Brush GetBrushFromGradient(GradientFill fill, ColorScheme scheme)
		{
			var stops = new GradientStopCollection(fill.Stops.Select(s => new System.Windows.Media.GradientStop(s.Color != null ? s.Color.GetColor(scheme) : Colors.Transparent, s.Position)));
			GradientBrush brush;
			if (fill.GradientType == GradientType.Rectangular)
				brush = new RadialGradientBrush(stops) { GradientOrigin = new Point(fill.Left, fill.Top), Center = new Point(fill.Left, fill.Top), RadiusX = 1, RadiusY = 1 };
			else
				brush = new LinearGradientBrush(stops, fill.Degree);
			brush.Freeze();
			return brush;
		}
	}
}
