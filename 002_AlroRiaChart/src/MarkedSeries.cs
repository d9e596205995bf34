using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// A series drawn as a line through its points, with markers, optionally smoothed: a line or
	/// scatter series, read and written in schema order under the names of its two data sources.
	/// </summary>
	public abstract class MarkedSeries : ValueSeries, IMarkerOwner
	{
		private readonly string _categoriesName;

		private readonly string _valuesName;

		private Marker _marker;

		private bool? _smooth;

		protected MarkedSeries(string categoriesName, string valuesName)
		{
			this._categoriesName = categoriesName;
			this._valuesName = valuesName;
		}

		public Marker Marker
		{
			get { return this._marker; }
			set { this._marker = value; base.notifyPropertyChanged("Marker"); }
		}

		public bool? IsSmooth
		{
			get { return this._smooth; }
			set { this._smooth = value; base.notifyPropertyChanged("IsSmooth"); }
		}

		internal override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext c = context.Read("ser"))
			{
				base.ReadXmlBase(c);
				this._marker = c.ReadOptionalElement<Marker>("marker");
				base.ReadPoints(c);
				base.ReadTrendLinesAndErrorBars(c);
				base.ReadData(c, this._categoriesName, this._valuesName);
				this._smooth = c.ReadOptionalElementBooleanAttribute("smooth");
				base.Extension = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		internal override void WriteXmlCore(WriteContext context)
		{
			using (WriteContext c = context.Write("ser"))
			{
				base.WriteXmlBase(c);
				c.WriteOptionalElement(this._marker);
				base.WritePoints(c);
				base.WriteTrendLinesAndErrorBars(c);
				base.WriteData(c, this._categoriesName, this._valuesName);
				c.WriteOptionalElementBooleanAttribute("smooth", this._smooth);
				c.WriteOptionalElement(base.Extension);
			}
		}
	}
}
