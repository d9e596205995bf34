/*
 * Page orientation: Portrait is taller than wide, Landscape wider than tall.
 */
namespace AlroRia.Core
{
	public enum Orientation
	{
		Portrait,
		Landscape,
	}
}
