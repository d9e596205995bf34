namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The texts printed above and below the pages, with their field codes (&amp;P, &amp;N...).
	/// </summary>
	public class HeaderFooter
	{
		public bool DifferentFirst { get; set; }
		public string OddHeader { get; set; }
		public string OddFooter { get; set; }
		public string EvenHeader { get; set; }
		public string EvenFooter { get; set; }
		public string FirstHeader { get; set; }
		public string FirstFooter { get; set; }
	}
}
