using AlroRia.Drawing;

namespace AlroRia.Chart
{
	/// <summary>
	/// One of the 48 built-in chart styles ("style"): its number picks the colours of the series
	/// and of the plot area. Styles 41 to 48 have a dark plot area, the others a light one.
	/// </summary>
	public class ChartStyle
	{
		private readonly int _index;

		public ChartStyle(int index)
		{
			this._index = index;
		}

		public int Index
		{
			get { return this._index; }
		}

		/// <summary>
		/// A new colour on each get, taken from the colour scheme.
		/// </summary>
		public ColorBase PlotAreaColor
		{
			get
			{
				if (this._index > 40)
				{
					return new ThemeColor(SchemeColorValue.Dark1, 0.25);
				}
				return new ThemeColor(SchemeColorValue.Light1);
			}
		}
	}
}
