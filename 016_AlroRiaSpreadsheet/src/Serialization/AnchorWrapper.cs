using AlroRia.Spreadsheet.Drawing;

namespace AlroRia.Spreadsheet.Serialization
{
	/// <summary>
	/// An anchor as stored in a metro blob.
	/// </summary>
	public class AnchorWrapper
	{
		public AnchorWrapper(Anchor item)
		{
			Item = item;
		}

		public Anchor Item { get; private set; }
	}
}
