using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// What flat and 3D line charts share: grouping, series, labels and drop lines, read and
	/// written in this order by ReadXmlBase and WriteXmlBase, on a category axis and a value axis
	/// crossing each other.
	/// </summary>
	public abstract class LineChartBase : TwoAxisChartBase<LineSeries>
	{
		private Grouping _grouping;

		private ChartLines _dropLines;

		/// <summary>
		/// Builds a bottom category axis and a left value axis that cross each other.
		/// </summary>
		protected LineChartBase()
			: base(new CategoryAxis(), new ValueAxis())
		{
		}

		public Grouping Grouping
		{
			get { return this._grouping; }
			set { this._grouping = value; base.notifyPropertyChanged("Grouping"); }
		}

		public ChartLines DropLines
		{
			get { return this._dropLines; }
			set { this._dropLines = value; base.notifyPropertyChanged("DropLines"); }
		}

		protected void ReadXmlBase(ReadContext c)
		{
			base.ReadGroupedSeries(c, out this._grouping, out this._dropLines);
		}

		protected void WriteXmlBase(WriteContext c)
		{
			base.WriteGroupedSeries(c, this._grouping, this._dropLines);
		}
	}
}
