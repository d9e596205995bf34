using System.Windows.Media;
using System.Windows.Media.TextFormatting;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// The typeface and size of other run properties with other brushes; a null background keeps
	/// the one of those properties.
	/// </summary>
	internal class CellInheritedTextRunProperties : CellTextRunPropertiesBase
	{
		public CellInheritedTextRunProperties(TextRunProperties parent, Brush foregroundBrush, Brush backgroundBrush)
		{
			_typeFace = parent.Typeface;
			_size = parent.FontRenderingEmSize;
			_foregroundBrush = foregroundBrush;
			_backgroundBrush = backgroundBrush ?? parent.BackgroundBrush;
		}
	}
}
