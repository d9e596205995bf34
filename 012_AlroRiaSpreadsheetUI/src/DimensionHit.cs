namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// What a point over a row or column header hits: the header itself, or the border after a
	/// row or column, which resizes it. One of the two is null.
	/// </summary>
	internal class DimensionHit
	{
		public DimensionHit(Dimension dimension, Dimension borderDimension)
		{
			Dimension = dimension;
			BorderDimesion = borderDimension;
		}

		public Dimension Dimension { get; private set; }
		public Dimension BorderDimesion { get; private set; }
	}
}
