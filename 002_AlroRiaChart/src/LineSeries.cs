using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// A series of a line chart ("ser" of CT_LineSer).
	/// </summary>
	public class LineSeries : ValueSeries, IMarkerOwner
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

		internal override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext c = context.Read("ser"))
			{
				base.ReadXmlBase(c);
				this._marker = c.ReadOptionalElement<Marker>("marker");
				base.ReadPoints(c);
				base.ReadTrendLinesAndErrorBars(c);
				base.ReadData(c, "cat", "val");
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
				base.WriteData(c, "cat", "val");
				c.WriteOptionalElementBooleanAttribute("smooth", this._smooth);
				c.WriteOptionalElement(base.Extension);
			}
		}
	}
}
