namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The protection part of a differential style; null properties are not set by it.
	/// </summary>
	public class CellProtection
	{
		public bool? Locked { get; set; }
		public bool? Hidden { get; set; }
	}
}
