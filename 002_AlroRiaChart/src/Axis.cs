/*
 * Holds the settings shared by every kind of chart axis and moves them to and from the axis XML
 * elements. Each property setter stores the value and raises a change notification through the
 * view-model base. A derived axis opens its own element in ReadXmlCore or WriteXmlCore, which the
 * explicit interface methods forward to, and calls ReadXmlBase or WriteXmlBase before its own
 * elements. While reading, the axis registers itself with a resolver kept in the read context and
 * leaves a pending action for its cross axis, so axes can name each other in any order. Writing
 * refers to the cross axis only by its current Id.
 */
using System.Threading;
using AlroRia.Chart.Internals;
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;
using AlroRia.Drawing;

namespace AlroRia.Chart
{
	/// <summary>
	/// An axis of a plot area. Charts and other axes refer to it by its id; a new axis takes the
	/// next free id of the program. The shared elements are read and written by ReadXmlBase and
	/// WriteXmlBase, in schema order, before those of each kind of axis.
	/// </summary>
	public abstract class Axis : ViewModelBase, IOfficeXmlSerializable, IShape
	{
		/// <summary>
		/// Shared by all axes in the process and starting at zero, so the first axis constructed
		/// gets id 1, the next 2, and so on.
		/// </summary>
		private static int lastId;

		/// <summary>
		/// Written as the axId of this axis and as the crossAx of any axis that crosses this one;
		/// reading an axis replaces the constructor's value.
		/// </summary>
		private uint _id;

		private double? _logBase;

		/// <summary>
		/// Not nullable: an absent orientation is read as MinimumToMaximum, and that value is
		/// always handed to the writer.
		/// </summary>
		private AxisOrientation _orientation;

		private double? _maximum;

		private double? _minimum;

		private bool _delete;

		/// <summary>
		/// Read as Bottom when absent; BarChartBase.Direction also sets it on both of its axes.
		/// </summary>
		private AxisPosition _position;

		private ChartLines _majorGridLines;

		private ChartLines _minorGridLines;

		private Title _title;

		private NumericFormat _numFmt;

		private TickMark? _majorTickMark;

		private TickMark? _minorTickMark;

		private TickLabelPosition? _tickLabelPosition;

		private ShapeProperties _spPr;

		private TextBody _txPr;

		/// <summary>
		/// Still null when ReadXmlBase returns; the resolver's pending action fills it in later,
		/// and WriteXmlBase dereferences it, so it has to be set before writing.
		/// </summary>
		private Axis _crossAxis;

		/// <summary>
		/// Both fields are read when present, but WriteXmlBase writes at most one of them, chosen
		/// by whether _crosses has a value.
		/// </summary>
		private Crosses? _crosses;

		private double? _crossesAt;

		private ExtensionElement _extLst;

		protected Axis()
		{
			// Interlocked.Increment gives distinct ids even when axes are built on several threads
			// at once.
			this._id = (uint)Interlocked.Increment(ref lastId);
		}

		public uint Id
		{
			get { return this._id; }
			// Crossing axes stay consistent after an id change, because they hold this object and
			// write its Id only when they are written.
			set { this._id = value; base.notifyPropertyChanged("Id"); }
		}

		public double? LogBase
		{
			get { return this._logBase; }
			set { this._logBase = value; base.notifyPropertyChanged("LogBase"); }
		}

		public AxisOrientation Orientation
		{
			get { return this._orientation; }
			set { this._orientation = value; base.notifyPropertyChanged("Orientation"); }
		}

		public double? Maximum
		{
			get { return this._maximum; }
			set { this._maximum = value; base.notifyPropertyChanged("Maximum"); }
		}

		public double? Minimum
		{
			get { return this._minimum; }
			set { this._minimum = value; base.notifyPropertyChanged("Minimum"); }
		}

		/// <summary>
		/// A deleted axis is kept, and used by its charts, but not shown.
		/// </summary>
		public bool Delete
		{
			get { return this._delete; }
			set { this._delete = value; base.notifyPropertyChanged("Delete"); }
		}

		public AxisPosition Position
		{
			get { return this._position; }
			set { this._position = value; base.notifyPropertyChanged("Position"); }
		}

		public ChartLines MajorGridLines
		{
			get { return this._majorGridLines; }
			set { this._majorGridLines = value; base.notifyPropertyChanged("MajorGridLines"); }
		}

		public ChartLines MinorGridLines
		{
			get { return this._minorGridLines; }
			set { this._minorGridLines = value; base.notifyPropertyChanged("MinorGridLines"); }
		}

		public Title Title
		{
			get { return this._title; }
			set { this._title = value; base.notifyPropertyChanged("Title"); }
		}

		public NumericFormat NumberFormat
		{
			get { return this._numFmt; }
			set { this._numFmt = value; base.notifyPropertyChanged("NumberFormat"); }
		}

		public TickMark? MajorTickMark
		{
			get { return this._majorTickMark; }
			set { this._majorTickMark = value; base.notifyPropertyChanged("MajorTickMark"); }
		}

		public TickMark? MinorTickMark
		{
			get { return this._minorTickMark; }
			set { this._minorTickMark = value; base.notifyPropertyChanged("MinorTickMark"); }
		}

		public TickLabelPosition? TickLabelPosition
		{
			get { return this._tickLabelPosition; }
			set { this._tickLabelPosition = value; base.notifyPropertyChanged("TickLabelPosition"); }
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
		/// The axis this one crosses; it is written by its id, so it must be in the same plot
		/// area.
		/// </summary>
		public Axis CrossAxis
		{
			get { return this._crossAxis; }
			set { this._crossAxis = value; base.notifyPropertyChanged("CrossAxis"); }
		}

		public Crosses? Crosses
		{
			get { return this._crosses; }
			set { this._crosses = value; base.notifyPropertyChanged("Crosses"); }
		}

		/// <summary>
		/// The value where the cross axis crosses, written only when Crosses is null.
		/// </summary>
		public double? CrossesAt
		{
			get { return this._crossesAt; }
			set { this._crossesAt = value; base.notifyPropertyChanged("CrossesAt"); }
		}

		public ExtensionElement Extension
		{
			get { return this._extLst; }
			set { this._extLst = value; base.notifyPropertyChanged("Extension"); }
		}

		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			// The derived class opens its own element, such as catAx, and then calls ReadXmlBase.
			this.ReadXmlCore(context);
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			this.WriteXmlCore(context);
		}

		internal abstract void ReadXmlCore(ReadContext context);

		internal abstract void WriteXmlCore(WriteContext context);

		/// <summary>
		/// Reads EG_AxShared. The axis is made known to the plot area's resolver, and the cross
		/// axis is set once every axis has been read.
		/// </summary>
		protected void ReadXmlBase(ReadContext c)
		{
			AxisResolver resolver = ReadContextData.GetAxisResolver(c);
			// The file's id overrides the one the constructor took from lastId; the counter itself
			// is not changed.
			this._id = c.ReadElementUIntegerAttribute("axId");
			// The axis is registered only after axId is read, so the resolver has the id the file
			// uses and can match other axes' crossAx values to it.
			resolver.AddAxis(this);
			using (ReadContext scaling = c.Read("scaling"))
			{
				this._logBase = scaling.ReadOptionalElementDoubleAttribute("logBase");
				this._orientation = scaling.ReadOptionalElementEnumAttribute<AxisOrientation>("orientation") ?? AxisOrientation.MinimumToMaximum;
				this._maximum = scaling.ReadOptionalElementDoubleAttribute("max");
				this._minimum = scaling.ReadOptionalElementDoubleAttribute("min");
			}
			// A missing delete element reads as false, which is the same default that WriteXmlBase
			// leaves out.
			this._delete = c.ReadOptionalElementBooleanAttribute("delete", false);
			this._position = c.ReadOptionalElementEnumAttribute<AxisPosition>("axPos") ?? AxisPosition.Bottom;
			this._majorGridLines = c.ReadOptionalElementAs<ChartLines>("majorGridlines");
			this._minorGridLines = c.ReadOptionalElementAs<ChartLines>("minorGridlines");
			this._title = c.ReadOptionalElement<Title>("title");
			this._numFmt = c.ReadOptionalElement<NumericFormat>("numFmt");
			this._majorTickMark = c.ReadOptionalElementEnumAttribute<TickMark>("majorTickMark");
			this._minorTickMark = c.ReadOptionalElementEnumAttribute<TickMark>("minorTickMark");
			this._tickLabelPosition = c.ReadOptionalElementEnumAttribute<TickLabelPosition>("tickLblPos");
			this._spPr = c.ReadOptionalElement<ShapeProperties>("spPr");
			this._txPr = c.ReadOptionalElementAs<TextBody>("txPr");
			// crossAx is read as a required element. The axis it names may appear later in the
			// plot area, so only a callback is stored here; that callback goes through the
			// CrossAxis setter and so raises its notification.
			resolver.AddAction(c.ReadElementUIntegerAttribute("crossAx"), (Axis a) => this.CrossAxis = a);
			this._crosses = c.ReadOptionalElementEnumAttribute<Crosses>("crosses");
			this._crossesAt = c.ReadOptionalElementDoubleAttribute("crossesAt");
		}

		protected void WriteXmlBase(WriteContext c)
		{
			// Elements are written in the same order that ReadXmlBase reads them.
			c.WriteElementUIntegerAttribute("axId", this._id);
			using (WriteContext scaling = c.Write("scaling"))
			{
				scaling.WriteOptionalElementDoubleAttribute("logBase", this._logBase);
				scaling.WriteOptionalElementEnumAttribute<AxisOrientation>("orientation", this._orientation);
				scaling.WriteOptionalElementDoubleAttribute("max", this._maximum);
				scaling.WriteOptionalElementDoubleAttribute("min", this._minimum);
			}
			c.WriteOptionalElementBooleanAttribute("delete", this._delete, false);
			c.WriteOptionalElementEnumAttribute<AxisPosition>("axPos", this._position);
			c.WriteOptionalElementAs(this._majorGridLines, "majorGridlines");
			c.WriteOptionalElementAs(this._minorGridLines, "minorGridlines");
			c.WriteOptionalElement(this._title);
			c.WriteOptionalElement(this._numFmt);
			c.WriteOptionalElementEnumAttribute("majorTickMark", this._majorTickMark);
			c.WriteOptionalElementEnumAttribute("minorTickMark", this._minorTickMark);
			c.WriteOptionalElementEnumAttribute("tickLblPos", this._tickLabelPosition);
			c.WriteOptionalElement(this._spPr);
			c.WriteOptionalElementAs(this._txPr, "txPr");
			// CrossAxis must be set here; a null value throws NullReferenceException. Its Id is
			// taken as it is at write time.
			c.WriteElementUIntegerAttribute("crossAx", this._crossAxis.Id);
			// For example, Crosses null with CrossesAt 2.5 writes a crossesAt element holding 2.5,
			// while any non-null Crosses writes a crosses element and omits CrossesAt whatever its
			// value.
			if (this._crosses != null)
			{
				c.WriteOptionalElementEnumAttribute("crosses", this._crosses);
			}
			else
			{
				c.WriteOptionalElementDoubleAttribute("crossesAt", this._crossesAt);
			}
		}
	}
}
