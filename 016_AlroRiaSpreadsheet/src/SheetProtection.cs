namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// What is protected on a worksheet, and what users may still do on it.
	/// </summary>
	public class SheetProtection
	{
		public bool Sheet { get; set; } = true;
		public bool Objects { get; set; }
		public bool Scenarios { get; set; }

		/// <summary>
		/// The 16-bit hash of the password in four hexadecimal digits, as OOXML writes it; null without
		/// password.
		/// </summary>
		public string PasswordHash { get; set; }

		public bool FormatCells { get; set; }
		public bool FormatColumns { get; set; }
		public bool FormatRows { get; set; }
		public bool InsertColumns { get; set; }
		public bool InsertRows { get; set; }
		public bool InsertHyperlinks { get; set; }
		public bool DeleteColumns { get; set; }
		public bool DeleteRows { get; set; }
		public bool SelectLockedCells { get; set; } = true;
		public bool Sort { get; set; }
		public bool AutoFilter { get; set; }
		public bool PivotTables { get; set; }
		public bool SelectUnlockedCells { get; set; } = true;
	}
}
