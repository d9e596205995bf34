/*
 * Reads and writes a whole chart part: the chartSpace element and its chart child, whose contents
 * become fields of this one object. ReadXml and WriteXml visit the elements in the same order.
 * Elements passed to WarnIf are never stored, so they are absent when the part is written again.
 * The pivot source, the pivot formats and the chart's own extension list have no property and are
 * only carried from read to write. Theme is set from outside and is neither read nor written here,
 * and every setter raises a change notification.
 */
using System.Collections.ObjectModel;
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;
using AlroRia.Drawing;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// The root of a chart part ("chartSpace"), holding the elements of its "chart" child as its
	/// own: title, 3D view, floor and walls, plot area and legend. The colour mapping, external
	/// data, print settings and user shapes are not kept.
	/// </summary>
	public class ChartArea : ViewModelBase, IOfficeXmlSerializable, IShape
	{
		private bool? _date1904;

		private string _language;

		private bool? _roundedCorners;

		private ChartStyle _style;

		private PivotSource _pivotSource;

		private Protection _protection;

		private Title _title;

		private bool? _autoTitleDeleted;

		/// <summary>
		/// Filled from the pivotFmts collection on read and written back under that name; no
		/// property exposes it.
		/// </summary>
		private ObservableCollection<PivotFormat> _pivotFormats;

		private View3D _view3D;

		private Surface _floor;

		private Surface _sideWall;

		private Surface _backWall;

		private PlotArea _plotArea;

		private Legend _legend;

		private bool? _plotVisibleOnly;

		private DisplayBlanksAs? _displayBlanksAs;

		private bool? _showDataLabelsOverMaximum;

		/// <summary>
		/// The extLst inside chart. _extLst below is the one directly under chartSpace, and the two
		/// are kept apart so each returns to its own place.
		/// </summary>
		private ExtensionElement _chartExtension;

		private ShapeProperties _spPr;

		private TextBody _txPr;

		private ExtensionElement _extLst;

		/// <summary>
		/// Neither ReadXml nor WriteXml touches this field, so the showing document has to set it
		/// again after loading.
		/// </summary>
		private Theme _theme;

		public bool? Date1904
		{
			get { return this._date1904; }
			set { this._date1904 = value; base.notifyPropertyChanged("Date1904"); }
		}

		public string Language
		{
			get { return this._language; }
			set { this._language = value; base.notifyPropertyChanged("Language"); }
		}

		public bool? RoundedCorners
		{
			get { return this._roundedCorners; }
			set { this._roundedCorners = value; base.notifyPropertyChanged("RoundedCorners"); }
		}

		/// <summary>
		/// The built-in style; null when not given.
		/// </summary>
		public ChartStyle Style
		{
			get { return this._style; }
			set { this._style = value; base.notifyPropertyChanged("Style"); }
		}

		public Protection Protection
		{
			get { return this._protection; }
			set { this._protection = value; base.notifyPropertyChanged("Protection"); }
		}

		public Title Title
		{
			get { return this._title; }
			set { this._title = value; base.notifyPropertyChanged("Title"); }
		}

		public bool? AutoTitleDeleted
		{
			get { return this._autoTitleDeleted; }
			set { this._autoTitleDeleted = value; base.notifyPropertyChanged("AutoTitleDeleted"); }
		}

		public View3D View3D
		{
			get { return this._view3D; }
			set { this._view3D = value; base.notifyPropertyChanged("View3D"); }
		}

		public Surface Floor
		{
			get { return this._floor; }
			set { this._floor = value; base.notifyPropertyChanged("Floor"); }
		}

		public Surface SideWall
		{
			get { return this._sideWall; }
			set { this._sideWall = value; base.notifyPropertyChanged("SideWall"); }
		}

		public Surface BackWall
		{
			get { return this._backWall; }
			set { this._backWall = value; base.notifyPropertyChanged("BackWall"); }
		}

		public PlotArea PlotArea
		{
			get { return this._plotArea; }
			set { this._plotArea = value; base.notifyPropertyChanged("PlotArea"); }
		}

		public Legend Legend
		{
			get { return this._legend; }
			set { this._legend = value; base.notifyPropertyChanged("Legend"); }
		}

		public bool? PlotVisibleOnly
		{
			get { return this._plotVisibleOnly; }
			set { this._plotVisibleOnly = value; base.notifyPropertyChanged("PlotVisibleOnly"); }
		}

		public DisplayBlanksAs? DisplayBlanksAs
		{
			get { return this._displayBlanksAs; }
			set { this._displayBlanksAs = value; base.notifyPropertyChanged("DisplayBlanksAs"); }
		}

		public bool? ShowDataLabelsOverMaximum
		{
			get { return this._showDataLabelsOverMaximum; }
			set { this._showDataLabelsOverMaximum = value; base.notifyPropertyChanged("ShowDataLabelsOverMaximum"); }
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

		/// <summary>
		/// The theme the chart is drawn with, given by the document showing it; not serialized.
		/// </summary>
		public Theme Theme
		{
			get { return this._theme; }
			set { this._theme = value; base.notifyPropertyChanged("Theme"); }
		}

		// CT_ChartSpace with CT_Chart
		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext c = context.Read("chartSpace"))
			{
				this._date1904 = c.ReadOptionalElementBooleanAttribute("date1904");
				this._language = c.ReadOptionalElementStringAttribute("lang");
				this._roundedCorners = c.ReadOptionalElementBooleanAttribute("roundedCorners");
				// WarnIf is given the name of an element this class does not store; WriteXml has
				// no matching call, so such content is lost on save.
				c.WarnIf("AlternateContent");
				int? style = c.ReadOptionalElementIntegerAttribute("style");
				// For example, a style of 26 becomes new ChartStyle(26), and WriteXml later passes
				// that object's Index back out. An absent style leaves Style null, and a null
				// integer is then written.
				this._style = style == null ? null : new ChartStyle(style.Value);
				c.WarnIf("clrMapOvr");
				this._pivotSource = c.ReadOptionalElement<PivotSource>("pivotSource");
				this._protection = c.ReadOptionalElement<Protection>("protection");
				// The using block limits reading to the chart element; the elements after it are
				// read from chartSpace again.
				using (ReadContext chart = c.Read("chart"))
				{
					this._title = chart.ReadOptionalElement<Title>("title");
					this._autoTitleDeleted = chart.ReadOptionalElementBooleanAttribute("autoTitleDeleted");
					this._pivotFormats = chart.ReadOptionalCollection<PivotFormat>("pivotFmts", "pivotFmt");
					this._view3D = chart.ReadOptionalElement<View3D>("view3D");
					this._floor = chart.ReadOptionalElementAs<Surface>("floor");
					this._sideWall = chart.ReadOptionalElementAs<Surface>("sideWall");
					this._backWall = chart.ReadOptionalElementAs<Surface>("backWall");
					// This element alone is read without Optional, because the plot area is
					// required; WriteXml writes it unconditionally as well.
					this._plotArea = chart.ReadElement<PlotArea>();
					this._legend = chart.ReadOptionalElement<Legend>("legend");
					this._plotVisibleOnly = chart.ReadOptionalElementBooleanAttribute("plotVisOnly");
					this._displayBlanksAs = chart.ReadOptionalElementEnumAttribute<DisplayBlanksAs>("dispBlanksAs");
					this._showDataLabelsOverMaximum = chart.ReadOptionalElementBooleanAttribute("showDLblsOverMax");
					this._chartExtension = chart.ReadOptionalElement<ExtensionElement>("extLst");
				}
				this._spPr = c.ReadOptionalElement<ShapeProperties>("spPr");
				this._txPr = c.ReadOptionalElementAs<TextBody>("txPr");
				c.WarnIf("externalData");
				c.WarnIf("printSettings");
				c.WarnIf("userShapes");
				this._extLst = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write("chartSpace"))
			{
				// Both namespaces are declared on the root element before any child is written.
				c.DeclareNamespace(DrawingConstants.DrawingNamespace);
				c.DeclareNamespace(OfficeConstants.RelationshipNamespace);
				c.WriteOptionalElementBooleanAttribute("date1904", this._date1904);
				c.WriteOptionalElementStringAttribute("lang", this._language);
				c.WriteOptionalElementBooleanAttribute("roundedCorners", this._roundedCorners);
				c.WriteOptionalElementIntegerAttribute("style", this._style == null ? (int?)null : this._style.Index);
				c.WriteOptionalElement(this._pivotSource);
				c.WriteOptionalElement(this._protection);
				using (WriteContext chart = c.Write("chart"))
				{
					chart.WriteOptionalElement(this._title);
					chart.WriteOptionalElementBooleanAttribute("autoTitleDeleted", this._autoTitleDeleted);
					chart.WriteOptionalElementList(this._pivotFormats, "pivotFmts", true);
					chart.WriteOptionalElement(this._view3D);
					chart.WriteOptionalElementAs(this._floor, "floor");
					chart.WriteOptionalElementAs(this._sideWall, "sideWall");
					chart.WriteOptionalElementAs(this._backWall, "backWall");
					// This is written without the Optional form, so PlotArea is expected to be set
					// before writing.
					chart.WriteElement(this._plotArea);
					chart.WriteOptionalElement(this._legend);
					chart.WriteOptionalElementBooleanAttribute("plotVisOnly", this._plotVisibleOnly);
					chart.WriteOptionalElementEnumAttribute("dispBlanksAs", this._displayBlanksAs);
					chart.WriteOptionalElementBooleanAttribute("showDLblsOverMax", this._showDataLabelsOverMaximum);
					chart.WriteOptionalElement(this._chartExtension);
				}
				// spPr and txPr follow the closed chart element, which matches where ReadXml reads
				// them.
				c.WriteOptionalElement(this._spPr);
				c.WriteOptionalElementAs(this._txPr, "txPr");
				// The chartSpace extension list is written last; the chart's own extension list
				// was already written inside chart above.
				c.WriteOptionalElement(this._extLst);
			}
		}
	}
}
