namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// How a threshold of a colour scale, data bar or icon set is given.
	/// </summary>
	public enum ConditionalFormatValueObjectType
	{
		Number,
		Minimum,
		Maximum,
		Percent,
		Percentile,
		Formula,
	}
}
