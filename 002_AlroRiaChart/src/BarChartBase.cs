using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// What flat and 3D bar charts share: direction, grouping, series, labels and gap width, read
	/// and written in this order by ReadXmlBase and WriteXmlBase, on a category axis and a value
	/// axis crossing each other.
	/// </summary>
	public abstract class BarChartBase : TwoAxisChartBase<BarSeries>
	{
		private BarDirection _direction;

		private BarGrouping _grouping = BarGrouping.Clustered;

		private int? _gapWidth;

		/// <summary>
		/// Builds a bottom category axis and a left value axis that cross each other.
		/// </summary>
		protected BarChartBase()
			: base(new CategoryAxis(), new ValueAxis())
		{
		}

		/// <summary>
		/// Bars lie along the category axis, so setting the direction moves both axes: bars put
		/// the categories on the left, columns at the bottom.
		/// </summary>
		public BarDirection Direction
		{
			get
			{
				return this._direction;
			}
			set
			{
				this._direction = value;
				base.FirstAxis.Position = value == BarDirection.Bar ? AxisPosition.Left : AxisPosition.Bottom;
				base.SecondAxis.Position = value == BarDirection.Bar ? AxisPosition.Bottom : AxisPosition.Left;
				base.notifyPropertyChanged("Direction");
			}
		}

		public BarGrouping Grouping
		{
			get { return this._grouping; }
			set { this._grouping = value; base.notifyPropertyChanged("Grouping"); }
		}

		/// <summary>
		/// The gap between groups of bars in percent of a bar's width; null when not given.
		/// </summary>
		public int? GapWidth
		{
			get { return this._gapWidth; }
			set { this._gapWidth = value; base.notifyPropertyChanged("GapWidth"); }
		}

		public Axis CategoryAxis
		{
			get { return base.FirstAxis; }
		}

		public Axis ValueAxis
		{
			get { return base.SecondAxis; }
		}

		protected void ReadXmlBase(ReadContext c)
		{
			this._direction = c.ReadOptionalElementEnumAttribute<BarDirection>("barDir") ?? BarDirection.Column;
			this._grouping = c.ReadOptionalElementEnumAttribute<BarGrouping>("grouping") ?? BarGrouping.Clustered;
			base.VaryColors = c.ReadOptionalElementBooleanAttribute("varyColors");
			base.ReadSeries(c);
			base.DataLabels = c.ReadOptionalElement<DataLabels>("dLbls");
			this._gapWidth = c.ReadOptionalElementIntegerAttribute("gapWidth");
		}

		protected void WriteXmlBase(WriteContext c)
		{
			c.WriteOptionalElementEnumAttribute<BarDirection>("barDir", this._direction);
			c.WriteOptionalElementEnumAttribute<BarGrouping>("grouping", this._grouping);
			c.WriteOptionalElementBooleanAttribute("varyColors", base.VaryColors);
			base.WriteSeries(c);
			c.WriteOptionalElement(base.DataLabels);
			c.WriteOptionalElementIntegerAttribute("gapWidth", this._gapWidth);
		}
	}
}
