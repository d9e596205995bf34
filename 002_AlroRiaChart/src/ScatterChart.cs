using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// A scatter chart ("scatterChart"), drawn on two value axes crossing each other.
	/// </summary>
	public class ScatterChart : TwoAxisChartBase<ScatterSeries>
	{
		private ScatterStyle _scatterStyle = ScatterStyle.LineMarkers;

		/// <summary>
		/// Builds a bottom value axis for X and a left value axis for Y.
		/// </summary>
		public ScatterChart()
			: base(new ValueAxis(), new ValueAxis())
		{
		}

		public ScatterStyle ScatterStyle
		{
			get { return this._scatterStyle; }
			set { this._scatterStyle = value; base.notifyPropertyChanged("ScatterStyle"); }
		}

		internal override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext c = context.Read("scatterChart"))
			{
				this._scatterStyle = c.ReadOptionalElementEnumAttribute<ScatterStyle>("scatterStyle") ?? ScatterStyle.Markers;
				base.VaryColors = c.ReadOptionalElementBooleanAttribute("varyColors");
				base.ReadSeries(c);
				base.DataLabels = c.ReadOptionalElement<DataLabels>("dLbls");
				base.ReadAxisIds(c);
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
