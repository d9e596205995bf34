/*
 * Holds a marker's symbol, size and shape formatting, and reads and writes them as a marker
 * element, with the children in schema order. Each field is null when its element is absent, and a
 * null field writes nothing.
 */
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;
using AlroRia.Drawing;

namespace AlroRia.Chart
{
	/// <summary>
	/// The marker drawn at each point ("marker"). A null symbol leaves the choice to the chart.
	/// </summary>
	public class Marker : ViewModelBase, IOfficeXmlSerializable, IShape
	{
		private MarkerStyle? _symbol;

		/// <summary>
		/// No range is checked here; whatever was read or set is written back.
		/// </summary>
		private int? _size;

		private ShapeProperties _spPr;

		/// <summary>
		/// Kept only for the round trip; no property exposes it.
		/// </summary>
		private ExtensionElement _extLst;

		public MarkerStyle? Symbol
		{
			get { return this._symbol; }
			set { this._symbol = value; base.notifyPropertyChanged("Symbol"); }
		}

		public int? Size
		{
			get { return this._size; }
			set { this._size = value; base.notifyPropertyChanged("Size"); }
		}

		public ShapeProperties ShapeProperties
		{
			get { return this._spPr; }
			set { this._spPr = value; base.notifyPropertyChanged("ShapeProperties"); }
		}

		// CT_Marker
		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			// ReadXml assigns the fields directly, so values that are read raise no change
			// notification.
			using (ReadContext c = context.Read("marker"))
			{
				this._symbol = c.ReadOptionalElementEnumAttribute<MarkerStyle>("symbol");
				this._size = c.ReadOptionalElementIntegerAttribute("size");
				this._spPr = c.ReadOptionalElement<ShapeProperties>("spPr");
				this._extLst = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write("marker"))
			{
				c.WriteOptionalElementEnumAttribute("symbol", this._symbol);
				c.WriteOptionalElementIntegerAttribute("size", this._size);
				c.WriteOptionalElement(this._spPr);
				c.WriteOptionalElement(this._extLst);
			}
		}
	}
}
