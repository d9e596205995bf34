/*
 * Holds one legend entry's index, hidden flag and text formatting, and reads and writes them as a
 * legendEntry element, with the children in schema order.
 */
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;
using AlroRia.Drawing;

namespace AlroRia.Chart
{
	/// <summary>
	/// One entry of a legend ("legendEntry"), by its index: hidden or given its own text look.
	/// </summary>
	public class LegendEntry : ViewModelBase, IOfficeXmlSerializable
	{
		/// <summary>
		/// Required: it is read without a default and always written, so an entry whose index was
		/// never set writes index 0.
		/// </summary>
		private int _index;

		/// <summary>
		/// Null leaves the element out; false and true are both written.
		/// </summary>
		private bool? _delete;

		private TextBody _txPr;

		/// <summary>
		/// Kept only for the round trip; no property exposes it.
		/// </summary>
		private ExtensionElement _extLst;

		public int Index
		{
			get { return this._index; }
			set { this._index = value; base.notifyPropertyChanged("Index"); }
		}

		public bool? Delete
		{
			get { return this._delete; }
			set { this._delete = value; base.notifyPropertyChanged("Delete"); }
		}

		public TextBody TextProperties
		{
			get { return this._txPr; }
			set { this._txPr = value; base.notifyPropertyChanged("TextProperties"); }
		}

		// CT_LegendEntry
		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext c = context.Read("legendEntry"))
			{
				// The reads run in schema order, since each optional read checks the element at
				// the current position.
				this._index = c.ReadElementIntegerAttribute("idx");
				this._delete = c.ReadOptionalElementBooleanAttribute("delete");
				this._txPr = c.ReadOptionalElementAs<TextBody>("txPr");
				this._extLst = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write("legendEntry"))
			{
				c.WriteElementIntegerAttribute("idx", this._index);
				c.WriteOptionalElementBooleanAttribute("delete", this._delete);
				c.WriteOptionalElementAs(this._txPr, "txPr");
				c.WriteOptionalElement(this._extLst);
			}
		}
	}
}
