namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The background of a cell: a pattern or a gradient.
	/// </summary>
	public abstract class Fill
	{
	}
}
