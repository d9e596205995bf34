namespace AlroRia.Chart
{
	/// <summary>
	/// A series of a line chart ("ser" of CT_LineSer).
	/// </summary>
	public class LineSeries : MarkedSeries
	{
		public LineSeries()
			: base("cat", "val")
		{
		}
	}
}
