using System.Collections.Generic;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// What flat and 3D line charts share: grouping, series, labels and drop lines, read and
	/// written in this order by ReadXmlBase and WriteXmlBase, on a category axis and a value axis
	/// crossing each other.
	/// </summary>
	public abstract class LineChartBase : ChartBase<LineSeries>
	{
		private Grouping _grouping;

		private ChartLines _dropLines;

		private Axis _firstAxis;

		private Axis _secondAxis;

		/// <summary>
		/// Builds a bottom category axis and a left value axis that cross each other.
		/// </summary>
		protected LineChartBase()
		{
			this.FirstAxis = new CategoryAxis { Position = AxisPosition.Bottom };
			this.SecondAxis = new ValueAxis { Position = AxisPosition.Left };
			this.VerifyAxes();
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

		public Axis VerticalAxis
		{
			get { return ChartBase.SelectAxis(this._firstAxis, this._secondAxis, true); }
		}

		public Axis HorizontalAxis
		{
			get { return ChartBase.SelectAxis(this._firstAxis, this._secondAxis, false); }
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
			this._grouping = c.ReadOptionalElementEnumAttribute<Grouping>("grouping") ?? Grouping.Standard;
			base.VaryColors = c.ReadOptionalElementBooleanAttribute("varyColors");
			base.ReadSeries(c);
			base.DataLabels = c.ReadOptionalElement<DataLabels>("dLbls");
			this._dropLines = c.ReadOptionalElementAs<ChartLines>("dropLines");
		}

		protected void WriteXmlBase(WriteContext c)
		{
			c.WriteOptionalElementEnumAttribute<Grouping>("grouping", this._grouping);
			c.WriteOptionalElementBooleanAttribute("varyColors", base.VaryColors);
			base.WriteSeries(c);
			c.WriteOptionalElement(base.DataLabels);
			c.WriteOptionalElementAs(this._dropLines, "dropLines");
		}

		protected void ReadAxisIds(ReadContext c)
		{
			ChartBase.ReadAxisId(c, false, (Axis a) => this.FirstAxis = a);
			ChartBase.ReadAxisId(c, false, (Axis a) => this.SecondAxis = a);
		}
	}
}
