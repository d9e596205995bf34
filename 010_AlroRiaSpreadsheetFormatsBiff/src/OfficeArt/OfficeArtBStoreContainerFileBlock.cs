/*
 * Abstract base for OfficeArt blocks that can be converted into a drawing Picture.
 */
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
	internal abstract class OfficeArtBStoreContainerFileBlock : OfficeArtRecord
	{
		public abstract Picture ToPicture();
	}
}
