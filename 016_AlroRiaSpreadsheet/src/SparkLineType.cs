/*
 * The drawing kinds a sparkline group gives all its sparklines.
 */
namespace AlroRia.Spreadsheet
{
	public enum SparkLineType
	{
		Line,
		Column,
		Stacked,
	}
}
