namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// What the protection of a workbook locks: its structure (adding, removing, moving sheets)
	/// and its windows.
	/// </summary>
	public class WorkbookProtection
	{
		public bool LockStructure { get; set; } = true;
		public bool LockWindows { get; set; }

		/// <summary>
		/// The 16-bit hash of the password in four hexadecimal digits; null without password.
		/// </summary>
		public string PasswordHash { get; set; }
	}
}
