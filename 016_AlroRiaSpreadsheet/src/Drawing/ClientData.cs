namespace AlroRia.Spreadsheet.Drawing
{
	/// <summary>
	/// How a drawing behaves with its sheet.
	/// </summary>
	public class ClientData
	{
		/// <summary>
		/// Whether the drawing is locked while the sheet is protected.
		/// </summary>
		public bool LocksWithSheet { get; set; } = true;
	}
}
