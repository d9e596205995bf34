/*
 * Holds a chart legend's position, overlay flag, shape and text formatting and per-entry
 * overrides, and reads and writes them as the legend element. ReadXml replaces every field from
 * the element, and WriteXml writes the same children in the same order. The property setters raise
 * change notifications, but ReadXml assigns the fields directly, so a read raises none.
 */
using System.Collections.ObjectModel;
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;
using AlroRia.Drawing;

namespace AlroRia.Chart
{
	/// <summary>
	/// The legend of a chart ("legend"): where it stands and the entries formatted on their own.
	/// Its layout is not kept.
	/// </summary>
	public class Legend : ViewModelBase, IOfficeXmlSerializable, IShape
	{
		/// <summary>
		/// Readonly and handed out as is, so callers edit the entries in place, and the same
		/// collection instance survives every read.
		/// </summary>
		private readonly ObservableCollection<LegendEntry> _entries = new ObservableCollection<LegendEntry>();

		private ChartArea _chartArea;

		/// <summary>
		/// Null means the element is absent, and then nothing is written for it.
		/// </summary>
		private LegendPosition? _position;

		private bool? _overlay;

		private ShapeProperties _spPr;

		private TextBody _txPr;

		/// <summary>
		/// Kept only so it can be written back unchanged; no property exposes it.
		/// </summary>
		private ExtensionElement _extLst;

		public Legend()
		{
		}

		public Legend(ChartArea chartArea)
		{
			this._chartArea = chartArea;
		}

		/// <summary>
		/// The chart area the legend belongs to, when it was made for one.
		/// </summary>
		public ChartArea ChartArea
		{
			get { return this._chartArea; }
		}

		public ObservableCollection<LegendEntry> Entries
		{
			get { return this._entries; }
		}

		public LegendPosition? Position
		{
			get { return this._position; }
			set { this._position = value; base.notifyPropertyChanged("Position"); }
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

		// CT_Legend
		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext c = context.Read("legend"))
			{
				// Each optional read looks at the element at the current position, so these calls
				// must keep the schema order: position, entries, layout, overlay, spPr, txPr,
				// extLst.
				this._position = c.ReadOptionalElementEnumAttribute<LegendPosition>("legendPos");
				// Clearing first makes a second read replace the entries rather than add to the
				// earlier ones.
				this._entries.Clear();
				foreach (LegendEntry entry in c.ReadOptionalWhile<LegendEntry>("legendEntry"))
				{
					this._entries.Add(entry);
				}
				c.WarnIf("layout");
				this._overlay = c.ReadOptionalElementBooleanAttribute("overlay");
				this._spPr = c.ReadOptionalElement<ShapeProperties>("spPr");
				this._txPr = c.ReadOptionalElementAs<TextBody>("txPr");
				this._extLst = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write("legend"))
			{
				c.WriteOptionalElementEnumAttribute("legendPos", this._position);
				c.WriteElements(this._entries);
				c.WriteOptionalElementBooleanAttribute("overlay", this._overlay);
				c.WriteOptionalElement(this._spPr);
				c.WriteOptionalElementAs(this._txPr, "txPr");
				c.WriteOptionalElement(this._extLst);
			}
		}
	}
}
