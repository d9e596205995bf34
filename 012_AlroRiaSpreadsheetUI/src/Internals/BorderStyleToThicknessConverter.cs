/*
 * Gives each border style a pen width in pixels: 0 for None, 2 for medium styles, 3 for Thick and
 * Double, and 1 for every other style, such as Hair.
 */
namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// The pen width of a border style, in pixels.
	/// </summary>
	internal static class BorderStyleToThicknessConverter
	{
		public static double StyleToThickness(BorderStyle style)
		{
			switch (style)
			{
				case BorderStyle.None:
					return 0;
				case BorderStyle.Medium:
				case BorderStyle.MediumDashed:
				case BorderStyle.MediumDashDot:
				case BorderStyle.MediumDashDotDot:
				// SlantDashDot is as wide as MediumDashDot, whose dash pattern it also shares.
				case BorderStyle.SlantDashDot:
					return 2;
				case BorderStyle.Thick:
				case BorderStyle.Double:
					return 3;
				default:
					return 1;
			}
		}
	}
}
