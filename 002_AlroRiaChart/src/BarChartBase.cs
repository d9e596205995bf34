using System.Collections.Generic;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// What flat and 3D bar charts share: direction, grouping, series, labels and gap width, read
	/// and written in this order by ReadXmlBase and WriteXmlBase, on a category axis and a value
	/// axis crossing each other.
	/// </summary>
	public abstract class BarChartBase : ChartBase<BarSeries>
	{
		private BarDirection _direction;

		private BarGrouping _grouping = BarGrouping.Clustered;

		private int? _gapWidth;

		private Axis _firstAxis;

		private Axis _secondAxis;

		/// <summary>
		/// Builds a bottom category axis and a left value axis that cross each other.
		/// </summary>
		protected BarChartBase()
		{
			this.FirstAxis = new CategoryAxis { Position = AxisPosition.Bottom };
			this.SecondAxis = new ValueAxis { Position = AxisPosition.Left };
			this.VerifyAxes();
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
				this._firstAxis.Position = value == BarDirection.Bar ? AxisPosition.Left : AxisPosition.Bottom;
				this._secondAxis.Position = value == BarDirection.Bar ? AxisPosition.Bottom : AxisPosition.Left;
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

		public Axis FirstAxis
		{
			get { return this._firstAxis; }
			set { base.OnAxisChanged(this._firstAxis, value); this._firstAxis = value; }
		}

		public Axis SecondAxis
		{
			get { return this._secondAxis; }
			set { base.OnAxisChanged(this._secondAxis, value); this._secondAxis = value; }
		}

		public Axis CategoryAxis
		{
			get { return this._firstAxis; }
		}

		public Axis ValueAxis
		{
			get { return this._secondAxis; }
		}

		protected override void VerifyAxes()
		{
			this._firstAxis.CrossAxis = this._secondAxis;
			this._secondAxis.CrossAxis = this._firstAxis;
		}

		internal override IEnumerable<Axis> GetAxes()
		{
			yield return this._firstAxis;
			yield return this._secondAxis;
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

		protected void ReadAxisIds(ReadContext c)
		{
			ChartBase.ReadAxisId(c, false, (Axis a) => this.FirstAxis = a);
			ChartBase.ReadAxisId(c, false, (Axis a) => this.SecondAxis = a);
		}
	}
}
