/*
 * Adds nothing to FillToBrushConverter, so it behaves exactly like its base.
 */
namespace AlroRia.Spreadsheet.UI.Internals
{
	using AlroRia.Drawing;

	public sealed class FillToBackgroundBrushConverterobsolete : FillToBrushConverter
	{
	}
}
