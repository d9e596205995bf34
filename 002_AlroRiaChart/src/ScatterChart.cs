using System.Collections.Generic;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// A scatter chart ("scatterChart"), drawn on two value axes crossing each other.
	/// </summary>
	public class ScatterChart : ChartBase<ScatterSeries>
	{
		private ScatterStyle _scatterStyle = ScatterStyle.LineMarkers;

		private Axis _firstAxis;

		private Axis _secondAxis;

		/// <summary>
		/// Builds a bottom value axis for X and a left value axis for Y.
		/// </summary>
		public ScatterChart()
		{
			this.FirstAxis = new ValueAxis { Position = AxisPosition.Bottom };
			this.SecondAxis = new ValueAxis { Position = AxisPosition.Left };
			this.VerifyAxes();
		}

		public ScatterStyle ScatterStyle
		{
			get { return this._scatterStyle; }
			set { this._scatterStyle = value; base.notifyPropertyChanged("ScatterStyle"); }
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

		internal override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext c = context.Read("scatterChart"))
			{
				this._scatterStyle = c.ReadOptionalElementEnumAttribute<ScatterStyle>("scatterStyle") ?? ScatterStyle.Markers;
				base.VaryColors = c.ReadOptionalElementBooleanAttribute("varyColors");
				base.ReadSeries(c);
				base.DataLabels = c.ReadOptionalElement<DataLabels>("dLbls");
				ChartBase.ReadAxisId(c, false, (Axis a) => this.FirstAxis = a);
				ChartBase.ReadAxisId(c, false, (Axis a) => this.SecondAxis = a);
				base.Extension = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		internal override void WriteXmlCore(WriteContext context)
		{
			using (WriteContext c = context.Write("scatterChart"))
			{
				c.WriteOptionalElementEnumAttribute<ScatterStyle>("scatterStyle", this._scatterStyle);
				c.WriteOptionalElementBooleanAttribute("varyColors", base.VaryColors);
				base.WriteSeries(c);
				c.WriteOptionalElement(base.DataLabels);
				base.WriteAxisIds(c);
				c.WriteOptionalElement(base.Extension);
			}
		}
	}
}
