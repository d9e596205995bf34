namespace AlroRia.Chart
{
	/// <summary>
	/// A chart drawn in three dimensions, with a depth between its series.
	/// </summary>
	public interface I3DChart
	{
		int GapDepth { get; set; }
	}
}
