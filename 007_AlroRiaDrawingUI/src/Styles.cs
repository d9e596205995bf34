/*
 * Lazily loads the font family combo box style from FontFamilyResources on first read and caches
 * it for later reads.
 */
using System.Windows;
using System.Windows.Controls;

namespace AlroRia.Drawing.UI
{
	public static class Styles
	{
		private static Style _fontFamilyComboBoxStyle;

		public static Style FontFamilyComboBoxStyle
		{
			get
			{
				if (_fontFamilyComboBoxStyle == null)
				{
					var resources = new FontFamilyResources();
					_fontFamilyComboBoxStyle = (Style)resources["fontFamilyComboBoxStyle"];
				}
				return _fontFamilyComboBoxStyle;
			}
		}
	}
}
