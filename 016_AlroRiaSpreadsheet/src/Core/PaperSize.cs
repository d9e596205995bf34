namespace AlroRia.Core
{
	/// <summary>
	/// The paper sizes a sheet can be printed on, with the numbers the file formats give them.
	/// </summary>
	public enum PaperSize
	{
		Letter = 1,
		Legal = 5,
		Executive = 7,
		A3 = 8,
		A4 = 9,
		A5 = 11,
		B4 = 12,
		B5 = 13,
	}
}
