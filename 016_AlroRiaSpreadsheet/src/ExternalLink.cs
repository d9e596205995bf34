namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A link to another workbook that formulas refer to.
	/// </summary>
	public class ExternalLink
	{
		public ExternalLink(int index)
		{
			Index = index;
		}

		/// <summary>
		/// Position among the links of the workbook.
		/// </summary>
		public int Index { get; private set; }

		public ExternalWorkbook ExternalBook { get; set; }
	}
}
