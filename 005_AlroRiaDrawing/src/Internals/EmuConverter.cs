using System;

namespace AlroRia.Drawing.Internals
{
	/// <summary>
	/// English Metric Units: 914400 per inch, so 9525 per pixel at 96 pixels per inch and 12700
	/// per point.
	/// </summary>
	internal static class EmuConverter
	{
		internal const double EmuPerPixel = 9525d;

		internal static double FromEmu (long value)
		{
			return value / EmuPerPixel;
		}

		internal static long ToEmu (double value)
		{
			return (long)Math.Round (value * EmuPerPixel);
		}
	}
}
