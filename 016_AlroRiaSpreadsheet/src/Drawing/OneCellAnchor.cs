namespace AlroRia.Spreadsheet.Drawing
{
	/// <summary>
	/// A drawing moved with its top-left cell but keeping its own size.
	/// </summary>
	public class OneCellAnchor : Anchor
	{
		public OneCellAnchor(Worksheet worksheet)
			: base(worksheet)
		{
		}

		public double Width { get { return ActualWidth; } set { ActualWidth = value; } }
		public double Height { get { return ActualHeight; } set { ActualHeight = value; } }
	}
}
