/*
 * Holds a title's text, overlay flag, shape and text properties and extension list, and each
 * public setter raises a property change. Reading and writing follow the schema order; a layout
 * element is warned about and dropped.
 */
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;
using AlroRia.Drawing;

namespace AlroRia.Chart
{
	/// <summary>
	/// The title of a chart or an axis ("title").
	/// </summary>
	public class Title : ViewModelBase, IOfficeXmlSerializable, IShape
	{
		private ChartText _tx;

		private bool? _overlay;

		private ShapeProperties _spPr;

		private TextBody _txPr;

		private ExtensionElement _extLst;

		public Title()
		{
		}

		/// <summary>
		/// Wraps the given text body as the title's text. The parameterless constructor leaves Text
		/// null instead.
		/// </summary>
		public Title(TextBody text)
		{
			this._tx = new ChartText(text);
		}

		/// <summary>
		/// Null when the title shows the text the chart makes up itself.
		/// </summary>
		public ChartText Text
		{
			get { return this._tx; }
			set { this._tx = value; base.notifyPropertyChanged("Text"); }
		}

		public bool? Overlay
		{
			get { return this._overlay; }
			set { this._overlay = value; base.notifyPropertyChanged("Overlay"); }
		}

		public ShapeProperties ShapeProperties
		{
			get { return this._spPr; }
			set { this._spPr = value; base.notifyPropertyChanged("ShapeProperties"); }
		}

		public TextBody TextProperties
		{
			get { return this._txPr; }
			set { this._txPr = value; base.notifyPropertyChanged("TextProperties"); }
		}

		// CT_Title; its layout is not kept.
		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			// The fields are assigned directly, so loading a title raises no PropertyChanged.
			using (ReadContext c = context.Read("title"))
			{
				this._tx = c.ReadOptionalElement<ChartText>("tx");
				// Layout sits between tx and overlay, so it is passed here to reach overlay.
				// Nothing is written back in its place.
				c.WarnIf("layout");
				this._overlay = c.ReadOptionalElementBooleanAttribute("overlay");
				this._spPr = c.ReadOptionalElement<ShapeProperties>("spPr");
				// Text properties use the As reader, which supplies txPr as the element name for a
				// TextBody.
				this._txPr = c.ReadOptionalElementAs<TextBody>("txPr");
				this._extLst = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write("title"))
			{
				c.WriteOptionalElement(this._tx);
				c.WriteOptionalElementBooleanAttribute("overlay", this._overlay);
				c.WriteOptionalElement(this._spPr);
				c.WriteOptionalElementAs(this._txPr, "txPr");
				c.WriteOptionalElement(this._extLst);
			}
		}
	}
}
