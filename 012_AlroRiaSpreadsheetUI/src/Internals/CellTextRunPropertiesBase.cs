/*
 * Hands the WPF text formatter the typeface, size and brushes that a subclass sets in the four
 * protected fields from its constructor; the base only reads them back.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// Run properties of cell text: a typeface, a size and two brushes, set by the subclasses.
	/// </summary>
	internal abstract class CellTextRunPropertiesBase : TextRunProperties
	{
		protected Typeface _typeFace;
		protected Brush _foregroundBrush;
		protected Brush _backgroundBrush;
		/// <summary>
		/// In pixels, not points: a 12-point font arrives as 12 × 96 / 72 = 16, used for both
		/// rendering and hinting.
		/// </summary>
		protected double _size;

		public override Typeface Typeface
		{
			get { return _typeFace; }
		}

		public override double FontRenderingEmSize
		{
			get { return _size; }
		}

		public override double FontHintingEmSize
		{
			get { return _size; }
		}

		public override TextDecorationCollection TextDecorations
		{
			// Null, like TextEffects, so runs carry no decorations or effects.
			get { return null; }
		}

		public override Brush ForegroundBrush
		{
			get { return _foregroundBrush; }
		}

		public override Brush BackgroundBrush
		{
			get { return _backgroundBrush; }
		}

		public override CultureInfo CultureInfo
		{
			get { return CultureInfo.CurrentUICulture; }
		}

		public override TextEffectCollection TextEffects
		{
			get { return null; }
		}
	}
}
