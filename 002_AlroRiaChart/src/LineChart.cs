/*
 * Adds the flat line chart's own children to the reading and writing that line charts share:
 * high-low lines, up-down bars, and the marker and smooth flags. Both directions call the shared
 * part first, then these elements, then the axis ids and the extension, matching the schema
 * sequence.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// A flat line chart ("lineChart"), with optional high-low lines and up-down bars.
	/// </summary>
	public class LineChart : LineChartBase
	{
		private ChartLines _hiLowLines;

		private UpDownBars _upDownBars;

		private bool _marker;

		/// <summary>
		/// Null means absent and is not written; unlike Marker, an explicit false survives a round
		/// trip.
		/// </summary>
		private bool? _smooth;

		public ChartLines HiLowLines
		{
			get { return this._hiLowLines; }
			set { this._hiLowLines = value; base.notifyPropertyChanged("HiLowLines"); }
		}

		public UpDownBars UpDownBars
		{
			get { return this._upDownBars; }
			set { this._upDownBars = value; base.notifyPropertyChanged("UpDownBars"); }
		}

		/// <summary>
		/// Whether the points show markers; absent reads as false and false is not written.
		/// </summary>
		public bool Marker
		{
			get { return this._marker; }
			set { this._marker = value; base.notifyPropertyChanged("Marker"); }
		}

		public bool? Smooth
		{
			get { return this._smooth; }
			set { this._smooth = value; base.notifyPropertyChanged("Smooth"); }
		}

		internal override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext c = context.Read("lineChart"))
			{
				base.ReadXmlBase(c);
				this._hiLowLines = c.ReadOptionalElementAs<ChartLines>("hiLowLines");
				this._upDownBars = c.ReadOptionalElement<UpDownBars>("upDownBars");
				// The default of false here pairs with the one passed on write, so read and write
				// agree on what an absent element means.
				this._marker = c.ReadOptionalElementBooleanAttribute("marker", false);
				this._smooth = c.ReadOptionalElementBooleanAttribute("smooth");
				// Axis ids follow the chart's own elements in the schema, so this call must stay
				// after smooth.
				base.ReadAxisIds(c);
				base.Extension = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		internal override void WriteXmlCore(WriteContext context)
		{
			using (WriteContext c = context.Write("lineChart"))
			{
				base.WriteXmlBase(c);
				c.WriteOptionalElementAs(this._hiLowLines, "hiLowLines");
				// Written in the order they were read; moving a call would put the element out of
				// schema order.
				c.WriteOptionalElement(this._upDownBars);
				c.WriteOptionalElementBooleanAttribute("marker", this._marker, false);
				c.WriteOptionalElementBooleanAttribute("smooth", this._smooth);
				base.WriteAxisIds(c);
				c.WriteOptionalElement(base.Extension);
			}
		}
	}
}
