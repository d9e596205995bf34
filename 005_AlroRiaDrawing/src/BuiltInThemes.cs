using System.Windows.Media;

namespace AlroRia.Drawing
{
	/// <summary>
	/// The themes that come with the program.
	/// </summary>
	public static class BuiltInThemes
	{
		/// <summary>
		/// A new copy of the Office theme on each get, so changing a workbook's theme never changes
		/// the default: the Office colours, Cambria for headings and Calibri for body text, and the
		/// three plain fills, lines and effects of each style list.
		/// </summary>
		public static Theme DefaultTheme {
			get {
				var theme = new Theme { Name = "Office", ColorScheme = ColorScheme.Office };
				theme.FontScheme.Name = "Office";
				theme.FontScheme.MajorFont.Latin = new FontFamily ("Cambria");
				theme.FontScheme.MinorFont.Latin = new FontFamily ("Calibri");
				var format = theme.FormatScheme;
				format.Name = "Office";
				foreach (var width in new[] { 0.75, 2, 3 }) {
					format.FillStyles.Add (new SolidColorFillProperties (new ThemeColor (SchemeColorValue.PlaceholderColor)));
					format.BackgroundFillStyles.Add (new SolidColorFillProperties (new ThemeColor (SchemeColorValue.PlaceholderColor)));
					format.LineStyles.Add (new LineProperties { Width = width * 4 / 3, LineFillProperties = new SolidColorFillProperties (new ThemeColor (SchemeColorValue.PlaceholderColor)) });
					format.EffectStyles.Add (new EffectStyleItem { EffectProperties = new EffectList () });
				}
				return theme;
			}
		}
	}
}
