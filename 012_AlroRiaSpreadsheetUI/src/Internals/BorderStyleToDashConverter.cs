using System.Windows.Media;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// The dash pattern of a border style; thin styles use the wider-spaced patterns of
	/// DashStylesEx, since their dashes count in pen widths.
	/// </summary>
	internal static class BorderStyleToDashConverter
	{
		public static DashStyle StyleToDash(BorderStyle style)
		{
			switch (style)
			{
				case BorderStyle.Dashed:
					return DashStylesEx.DashDoubled;
				case BorderStyle.Dotted:
					return DashStylesEx.DotDoubled;
				case BorderStyle.Hair:
					return DashStylesEx.Hair;
				case BorderStyle.DashDot:
					return DashStylesEx.DashDotDoubled;
				case BorderStyle.DashDotDot:
					return DashStylesEx.DashDotDotDoubled;
				case BorderStyle.MediumDashed:
					return DashStyles.Dash;
				case BorderStyle.MediumDashDot:
				case BorderStyle.SlantDashDot:
					return DashStylesEx.MediumDashDot;
				case BorderStyle.MediumDashDotDot:
					return DashStylesEx.MediumDashDotDot;
				default:
					return DashStyles.Solid;
			}
		}
	}
}
