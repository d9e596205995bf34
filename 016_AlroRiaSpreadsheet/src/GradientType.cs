namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// How a gradient fill runs: along an angle, or from the edges of a rectangle inward.
	/// </summary>
	public enum GradientType
	{
		Linear,
		Rectangular,
	}
}
