namespace AlroRia.Spreadsheet.Drawing
{
	/// <summary>
	/// A drawing placed at a position of the sheet, neither moved nor sized with its cells.
	/// </summary>
	public class AbsoluteAnchor : Anchor
	{
		public AbsoluteAnchor(Worksheet worksheet)
			: base(worksheet)
		{
		}
	}
}
