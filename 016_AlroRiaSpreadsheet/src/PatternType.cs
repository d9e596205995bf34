namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The pattern of a pattern fill: its foreground colour drawn over its background colour.
	/// </summary>
	public enum PatternType
	{
		None,
		Solid,
		Dotted_10P,
		Dotted_25P,
		Dotted_40P,
		Dotted_50P,
		Dotted_75P,
		LightBorder,
		LargeChecker,
		SmallChecker,
		HSlash,
		SmallGrid,
		SlashChecker,
		LargeDotted,
		Ascending,
		Descending,
		Criss,
		Diagonal,
		Horizontal,
	}
}
