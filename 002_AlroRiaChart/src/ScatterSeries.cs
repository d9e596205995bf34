namespace AlroRia.Chart
{
	/// <summary>
	/// A series of a scatter chart ("ser" of CT_ScatterSer): its X values stand where the
	/// categories of other series do, its Y values where their values do.
	/// </summary>
	public class ScatterSeries : MarkedSeries
	{
		public ScatterSeries()
			: base("xVal", "yVal")
		{
		}

		public DataSource XValues
		{
			get { return base.Categories; }
			set { base.Categories = value; }
		}

		public NumericDataSource YValues
		{
			get { return base.Values; }
			set { base.Values = value; }
		}
	}
}
