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
		// The same patterns by their OOXML names, in the order of the BIFF numbers.
		MediumGray = 2,
		DarkGray = 3,
		LightGray = 4,
		DarkHorizontal = 5,
		DarkVertical = 6,
		DarkDown = 7,
		DarkUp = 8,
		DarkGrid = 9,
		DarkTrellis = 10,
		LightHorizontal = 11,
		LightVertical = 12,
		LightDown = 13,
		LightUp = 14,
		LightGrid = 15,
		LightTrellis = 16,
		Gray125 = 17,
		Gray0625 = 18,
	}
}
