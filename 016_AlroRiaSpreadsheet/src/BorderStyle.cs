namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The line of a cell border; the values are those of the BIFF and Open XML formats.
	/// </summary>
	public enum BorderStyle
	{
		None,
		Thin,
		Medium,
		Dashed,
		Dotted,
		Thick,
		Double,
		Hair,
		MediumDashed,
		DashDot,
		MediumDashDot,
		DashDotDot,
		MediumDashDotDot,
		SlantDashDot,
	}
}
