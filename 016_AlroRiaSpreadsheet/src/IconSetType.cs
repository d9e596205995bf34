namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The icons of an icon set; the values are those of the BIFF CFMultistate structure.
	/// </summary>
	public enum IconSetType
	{
		ThreeArrows,
		ThreeArrowsGray,
		ThreeFlags,
		ThreeTrafficLights1,
		ThreeTrafficLights2,
		ThreeSigns,
		ThreeSymbols,
		ThreeSymbols2,
		FourArrows,
		FourArrowsGray,
		FourRedToBlack,
		FourRating,
		FourTrafficLights,
		FiveArrows,
		FiveArrowsGray,
		FiveRating,
		FiveQuarters,
	}
}
