using System.Windows.Media;

namespace AlroRia.Drawing.Internals
{
	/// <summary>
	/// Assumes 72 points and 96 pixels per inch, so 12 points is 16 pixels and 16 pixels is 12
	/// points.
	/// </summary>
	internal static class PointsToPixelConverter
	{
		// Converts a value measured in points to a value in pixels
		internal static double ToPixel (double value)
		{
			return value * 4d / 3d;
		}

		// Converts a value measured in pixels to a value in points
		internal static double ToPoint (double value)
		{
			return value * 3d / 4d;
		}
	}
}
