using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// A series of a scatter chart ("ser" of CT_ScatterSer): its X values stand where the
	/// categories of other series do, its Y values where their values do.
	/// </summary>
	public class ScatterSeries : ValueSeries, IMarkerOwner
	{
		private Marker _marker;

		private bool? _smooth;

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

		internal override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext c = context.Read("ser"))
			{
				base.ReadXmlBase(c);
				this._marker = c.ReadOptionalElement<Marker>("marker");
				base.ReadPoints(c);
				base.ReadTrendLinesAndErrorBars(c);
				base.ReadData(c, "xVal", "yVal");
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
				base.WriteData(c, "xVal", "yVal");
				c.WriteOptionalElementBooleanAttribute("smooth", this._smooth);
				c.WriteOptionalElement(base.Extension);
			}
		}
	}
}
