// Assembly AlroRia.Chart - v1.0.2012.101

using AlroRia.Chart;
using AlroRia.Chart.Internals;
using AlroRia.Core;
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;
using AlroRia.Core.Serialization.Xml;
using AlroRia.Drawing;
using AlroRia.Drawing.Internals;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;

namespace AlroRia.Chart
{
	/// <summary>
	/// Holds one pivot-format entry of a chart: a required index plus optional shape, text, marker,
	/// data-label and extension parts, read from and written back to a "pivotFmt" element.
	/// </summary>
	internal class PivotFormat : IOfficeXmlSerializable
	{
		private int _idx;

		private AlroRia.Drawing.ShapeProperties _spPr;

		private AlroRia.Drawing.TextBody _txPr;

		private Marker _marker;

		private DataLabel _dLbl;

		private ExtensionList _extLst;

		public void ReadXml(ReadContext context)
		{
			using (ReadContext readContext = context.Read("pivotFmt"))
			{
				// The index is read as a required attribute element, while every child after it is
				// optional and stays null when absent.
				this._idx = readContext.ReadElementIntegerAttribute("idx");
				this._spPr = readContext.ReadOptionalElement<AlroRia.Drawing.ShapeProperties>("spPr");
				// Text properties are read through the "As" variant with an explicit element name,
				// so the TextBody type is bound to the "txPr" tag rather than its own default
				// name.
				this._txPr = readContext.ReadOptionalElementAs<AlroRia.Drawing.TextBody>("txPr");
				this._marker = readContext.ReadOptionalElement<Marker>("marker");
				this._dLbl = readContext.ReadOptionalElement<DataLabel>("dLbl");
				this._extLst = readContext.ReadOptionalElement<ExtensionList>("extLst");
			}
		}

		public void WriteXml(WriteContext context)
		{
			using (WriteContext writeContext = context.Write("pivotFmt"))
			{
				// Children are written in the same order they are read, so a read followed by a
				// write keeps the element sequence that the reader expects.
				writeContext.WriteElementIntegerAttribute("idx", this._idx);
				writeContext.WriteOptionalElement(this._spPr);
				writeContext.WriteOptionalElementAs(this._txPr, "txPr");
				writeContext.WriteOptionalElement(this._marker);
				writeContext.WriteOptionalElement(this._dLbl);
				writeContext.WriteOptionalElement(this._extLst);
			}
		}
	}

	/// <summary>
	/// Holds a pivot source reference: its name, a format id and any number of extension lists,
	/// stored under a "pivotSource" element.
	/// </summary>
	internal class PivotSource : IOfficeXmlSerializable
	{
		private string _name;

		private int _fmtId;

		private List<ExtensionList> _extLst = new List<ExtensionList>();

		public void ReadXml(ReadContext context)
		{
			using (ReadContext readContext = context.Read("pivotSource"))
			{
				this._name = readContext.ReadElementString("name");
				this._fmtId = readContext.ReadElementIntegerAttribute("fmtId");
				// The list is cleared before refilling, so reading into an existing instance
				// replaces the earlier extension lists instead of appending to them.
				this._extLst.Clear();
				// ReadOptionalWhile collects every consecutive "extLst" element, so zero, one or
				// several are accepted.
				this._extLst.AddRange(readContext.ReadOptionalWhile<ExtensionList>("extLst"));
			}
		}

		public void WriteXml(WriteContext context)
		{
			using (WriteContext writeContext = context.Write("pivotSource"))
			{
				writeContext.WriteElementString("name", this._name);
				writeContext.WriteElementIntegerAttribute("fmtId", this._fmtId);
				// Each stored extension list is written as its own element; an empty list writes
				// none.
				writeContext.WriteElements<ExtensionList>(this._extLst);
			}
		}
	}

	/// <summary>
	/// Chart protection flags, each a plain boolean mapped to an optional child element of
	/// "protection".
	/// </summary>
	public class Protection : IOfficeXmlSerializable
	{
		private const string xmlName = "protection";

		private bool _chartObject;

		private bool _data;

		private bool _formatting;

		private bool _selection;

		private bool _userInterface;

		public bool ChartObject
		{
			get
			{
				return this._chartObject;
			}
			set
			{
				this._chartObject = value;
			}
		}

		public bool Data
		{
			get
			{
				return this._data;
			}
			set
			{
				this._data = value;
			}
		}

		public bool Formatting
		{
			get
			{
				return this._formatting;
			}
			set
			{
				this._formatting = value;
			}
		}

		public bool Selection
		{
			get
			{
				return this._selection;
			}
			set
			{
				this._selection = value;
			}
		}

		public bool UserInterface
		{
			get
			{
				return this._userInterface;
			}
			set
			{
				this._userInterface = value;
			}
		}

		void AlroRia.Core.Serialization.IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext readContext = context.Read("protection"))
			{
				// Any flag whose element is missing falls back to false, so an empty protection
				// element yields all five flags off.
				this.ChartObject = readContext.ReadOptionalElementBooleanAttribute("chartObject", false);
				this.Data = readContext.ReadOptionalElementBooleanAttribute("data", false);
				this.Formatting = readContext.ReadOptionalElementBooleanAttribute("formatting", false);
				this.Selection = readContext.ReadOptionalElementBooleanAttribute("selection", false);
				this.UserInterface = readContext.ReadOptionalElementBooleanAttribute("userInterface", false);
			}
		}

		void AlroRia.Core.Serialization.IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext writeContext = context.Write("protection"))
			{
				// Every flag is wrapped in a non-null bool?, so each of the five values, including
				// false ones, is handed to the writer.
				writeContext.WriteOptionalElementBooleanAttribute("chartObject", new bool?(this.ChartObject));
				writeContext.WriteOptionalElementBooleanAttribute("data", new bool?(this.Data));
				writeContext.WriteOptionalElementBooleanAttribute("formatting", new bool?(this.Formatting));
				writeContext.WriteOptionalElementBooleanAttribute("selection", new bool?(this.Selection));
				writeContext.WriteOptionalElementBooleanAttribute("userInterface", new bool?(this.UserInterface));
			}
		}
	}

	/// <summary>
	/// A three-dimensional area chart that keeps up to three axes and a gap depth, and links the
	/// axes to each other in its constructor.
	/// </summary>
	public class Area3DChart : AreaChartBase, I3DChart
	{
		private Axis _firstAxis;

		private int _gapDepth;

		private Axis _secondAxis;

		private Axis _thirdAxis;

		public Axis VerticalAxis
		{
			get
			{
				// Scans the axes in First, Second, Third order and returns the first one placed on
				// the left or right; with the default constructor this is the value axis, which is
				// set to Left.
				return this.GetAxes().FirstOrDefault((Axis a) => {
					if (a.Position == AxisPosition.Left)
					{
						return true;
					}
					return a.Position == AxisPosition.Right;
				});
			}
		}

		public int GapDepth
		{
			get
			{
				return this._gapDepth;
			}
			set
			{
				this._gapDepth = value;
				base.notifyPropertyChanged("GapDepth");
			}
		}

		public Axis FirstAxis
		{
			get
			{
				return this._firstAxis;
			}
			set
			{
				// The base class is told about the old and new axis before the field is replaced,
				// so it still sees the previous axis; in the constructor the old value is null.
				base.OnAxisChanged(this._firstAxis, value);
				this._firstAxis = value;
			}
		}

		public Axis SecondAxis
		{
			get
			{
				return this._secondAxis;
			}
			set
			{
				base.OnAxisChanged(this._secondAxis, value);
				this._secondAxis = value;
			}
		}

		public Axis ThirdAxis
		{
			get
			{
				return this._thirdAxis;
			}
			set
			{
				base.OnAxisChanged(this.ThirdAxis, value);
				this._thirdAxis = value;
			}
		}

		public ValueAxis ValueAxis
		{
			get
			{
				// Returns the first ValueAxis found in First, Second, Third order, or null when
				// none of the three is one.
				foreach (Axis axis in this.GetAxes())
				{
					if (axis is ValueAxis)
					{
						return (ValueAxis)axis;
					}
				}
				return null;
			}
		}

		public CategoryAxis CategoryAxis
		{
			get
			{
				// Same search as ValueAxis but for CategoryAxis; null when no axis matches.
				foreach (Axis axis in this.GetAxes())
				{
					if (axis is CategoryAxis)
					{
						return (CategoryAxis)axis;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Builds the default layout: value axis on the left, a category axis and a series axis,
		/// then cross-links them.
		/// </summary>
		public Area3DChart()
		{
			ValueAxis valueAxis = new ValueAxis();
			valueAxis.Position = AxisPosition.Left;
			this.FirstAxis = valueAxis;
			this.SecondAxis = new CategoryAxis();
			this.ThirdAxis = new SeriesAxis();
			// The value and category axes cross each other, and the series axis also crosses the
			// category axis; these links must be made after all three properties are set, since
			// each refers to another axis.
			this.FirstAxis.CrossAxis = this.SecondAxis;
			this.SecondAxis.CrossAxis = this.FirstAxis;
			this.ThirdAxis.CrossAxis = this.SecondAxis;
		}

		protected override void VerifyAxes()
		{
			Debug.WriteLine("todo //\\" + base.GetType());
		}

		internal override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext readContext = context.Read("area3DChart"))
			{
				base.ReadXmlBase(readContext);
				// When "gapDepth" is missing the value defaults to 150; the writer passes the same
				// 150 as its default, so reading and writing agree on it.
				this._gapDepth = readContext.ReadOptionalElementIntegerAttribute("gapDepth", 150);
				// The axes themselves are defined elsewhere in the chart XML, so each id read here
				// is registered with the resolver together with a setter; the matching property is
				// assigned when the resolver runs that action with the axis for that id.
				AxisResolver axisResolver = ReadContextData.GetAxisResolver(context);
				// The first two "axId" elements are required and fill FirstAxis then SecondAxis in
				// document order; the third is optional and fills ThirdAxis.
				axisResolver.AddAction(readContext.ReadElementUIntegerAttribute("axId"), (Axis a) => this.FirstAxis = a);
				axisResolver.AddAction(readContext.ReadElementUIntegerAttribute("axId"), (Axis a) => this.SecondAxis = a);
				axisResolver.AddAction(readContext.ReadOptionalElementUIntegerAttribute("axId"), (Axis a) => this.ThirdAxis = a);
				this.Extension = readContext.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		internal override void WriteXmlCore(WriteContext context)
		{
			using (WriteContext writeContext = context.Write("area3DChart"))
			{
				base.WriteXmlBase(writeContext);
				writeContext.WriteOptionalElementIntegerAttribute("gapDepth", this._gapDepth, 150);
				// FirstAxis and SecondAxis must be non-null here since their ids are read
				// directly; the third id is written only when a third axis exists.
				writeContext.WriteElementUIntegerAttribute("axId", this.FirstAxis.Id);
				writeContext.WriteElementUIntegerAttribute("axId", this.SecondAxis.Id);
				if (this.ThirdAxis != null)
				{
					writeContext.WriteElementUIntegerAttribute("axId", this.ThirdAxis.Id);
				}
				writeContext.WriteOptionalElement(this.Extension);
			}
		}

		/// <summary>
		/// Yields exactly three entries in a fixed order, including ThirdAxis even when it is null.
		/// </summary>
		internal override IEnumerable<Axis> GetAxes()
		{
			yield return this.FirstAxis;
			yield return this.SecondAxis;
			yield return this.ThirdAxis;
		}
	}

	/// <summary>
	/// A two-dimensional area chart with two private axes whose positions decide which one is
	/// reported as vertical and which as horizontal.
	/// </summary>
	public class AreaChart : AreaChartBase
	{
		private Axis FirstAxis
		{
			get;
			set;
		}

		private Axis SecondAxis
		{
			get;
			set;
		}

		public Axis VerticalAxis
		{
			get
			{
				// Only FirstAxis's position is inspected: if it sits left or right it is vertical,
				// otherwise SecondAxis is returned. With the default constructor FirstAxis is at
				// Bottom, so this returns the left value axis.
				switch (this.FirstAxis.Position)
				{
					case AxisPosition.Left:
					case AxisPosition.Right:
					{
						return this.FirstAxis;
					}
					default:
					{
						return this.SecondAxis;
					}
				}
			}
		}

		public Axis HorizontalAxis
		{
			get
			{
				// Mirrors VerticalAxis: FirstAxis is horizontal when placed at the bottom or top,
				// otherwise SecondAxis is returned; by default this yields the category axis.
				switch (this.FirstAxis.Position)
				{
					case AxisPosition.Bottom:
					case AxisPosition.Top:
					{
						return this.FirstAxis;
					}
					default:
					{
						return this.SecondAxis;
					}
				}
			}
		}

		/// <summary>
		/// Categories come from the first series only; an empty series list gives null.
		/// </summary>
		public DataSource Categories
		{
			get
			{
				DataSource dataSource;
				if (base.Series.Count == 0)
				{
					return null;
				}
				DataSource categories = base.Series[0].Categories;
				// When the first series has no categories, a string literal is generated from a
				// start of 1 and the count taken from the display information, so the chart still
				// has category labels.
				if (categories == null)
				{
					int count = base.GetDisplayInformation().Count;
					dataSource = StringLiteral.NewStringLiteral(1, count);
				}
				else
				{
					dataSource = categories;
				}
				return dataSource;
			}
		}

		/// <summary>
		/// Creates a bottom category axis and a left value axis and makes each the cross axis of
		/// the other.
		/// </summary>
		public AreaChart()
		{
			CategoryAxis categoryAxis = new CategoryAxis();
			categoryAxis.Position = AxisPosition.Bottom;
			this.FirstAxis = categoryAxis;
			ValueAxis valueAxis = new ValueAxis();
			valueAxis.Position = AxisPosition.Left;
			valueAxis.CrossAxis = this.FirstAxis;
			this.SecondAxis = valueAxis;
			this.FirstAxis.CrossAxis = this.SecondAxis;
		}

		/// <summary>
		/// Uses the caller's axes as given; both must be non-null, because their CrossAxis
		/// properties are set straight away.
		/// </summary>
		public AreaChart(Axis firstAxis, Axis secondAxis)
		{
			this.FirstAxis = firstAxis;
			this.SecondAxis = secondAxis;
			this.FirstAxis.CrossAxis = this.SecondAxis;
			this.SecondAxis.CrossAxis = this.FirstAxis;
		}

		protected override void VerifyAxes()
		{
			// Re-links the axes from their current positions, so after a position change the
			// vertical and horizontal axes again cross each other.
			this.VerticalAxis.CrossAxis = this.HorizontalAxis;
			this.HorizontalAxis.CrossAxis = this.VerticalAxis;
		}

		internal override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext readContext = context.Read("areaChart"))
			{
				base.ReadXmlBase(readContext);
				// The resolver is fetched from the inner context here; the two required "axId"
				// elements are bound in order to FirstAxis and SecondAxis once resolved.
				AxisResolver axisResolver = ReadContextData.GetAxisResolver(readContext);
				axisResolver.AddAction(readContext.ReadElementUIntegerAttribute("axId"), (Axis a) => this.FirstAxis = a);
				axisResolver.AddAction(readContext.ReadElementUIntegerAttribute("axId"), (Axis a) => this.SecondAxis = a);
				this.Extension = readContext.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		internal override void WriteXmlCore(WriteContext context)
		{
			using (WriteContext writeContext = context.Write("areaChart"))
			{
				base.WriteXmlBase(writeContext);
				// Both axis ids are written unconditionally in the same order they are read, so
				// both axes must be set before writing.
				writeContext.WriteElementUIntegerAttribute("axId", this.FirstAxis.Id);
				writeContext.WriteElementUIntegerAttribute("axId", this.SecondAxis.Id);
				writeContext.WriteOptionalElement(this.Extension);
			}
		}

		internal override IEnumerable<Axis> GetAxes()
		{
			yield return this.FirstAxis;
			yield return this.SecondAxis;
		}
	}

	/// <summary>
	/// Base for chart series: holds index, order, title and shape properties, and routes XML
	/// reading and writing to subclasses, which choose the element name.
	/// </summary>
	public abstract class Series : ViewModelBase, IOfficeXmlSerializable, AlroRia.Drawing.IShape
	{
		private ExtensionElement _extLst;

		private int _index;

		private SeriesText _tx;

		private int _order;

		private AlroRia.Drawing.ShapeProperties _spPr;

		public ExtensionElement Extension
		{
			get
			{
				return this._extLst;
			}
			set
			{
				this._extLst = value;
				base.notifyPropertyChanged("Extension");
			}
		}

		public int Index
		{
			get
			{
				return this._index;
			}
			set
			{
				this._index = value;
				base.notifyPropertyChanged("Index");
			}
		}

		public int Order
		{
			get
			{
				return this._order;
			}
			set
			{
				this._order = value;
				base.notifyPropertyChanged("Order");
			}
		}

		public AlroRia.Drawing.ShapeProperties ShapeProperties
		{
			get
			{
				// Created on first access, so this getter never returns null; as a result
				// WriteXmlBase always passes an instance to WriteOptionalElement.
				if (this._spPr == null)
				{
					this._spPr = new AlroRia.Drawing.ShapeProperties();
				}
				return this._spPr;
			}
			set
			{
				this._spPr = value;
				base.notifyPropertyChanged("ShapeProperties");
			}
		}

		public SeriesText Text
		{
			get
			{
				SeriesText seriesText;
				// Without an explicit title a new default one is built on every read, e.g. Index 0
				// gives the StringTable.Series text followed by 1; it is not stored in the field,
				// so Text is never null either.
				if (this._tx != null)
				{
					seriesText = this._tx;
				}
				else
				{
					seriesText = new SeriesText(string.Concat(StringTable.Series, this.Index + 1));
				}
				return seriesText;
			}
			set
			{
				this._tx = value;
				base.notifyPropertyChanged("Text");
			}
		}

		protected Series()
		{
		}

		/// <summary>
		/// The explicit interface methods only forward to the abstract core methods, so each
		/// subclass wraps its content in its own element.
		/// </summary>
		void AlroRia.Core.Serialization.IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			this.ReadXmlCore(context);
		}

		void AlroRia.Core.Serialization.IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			this.WriteXmlCore(context);
		}

		/// <summary>
		/// Returns early on null so no empty named wrapper element is written for a missing data
		/// source.
		/// </summary>
		internal void WriteOptionalNumericDataSource(string name, IOfficeXmlSerializable ds, WriteContext context)
		{
			if (ds == null)
			{
				return;
			}
			Series.WriteNumericDataSource(name, ds, context);
		}

		/// <summary>
		/// Writes the source inside an element named by the caller, for example "cat" or "val".
		/// </summary>
		internal static void WriteNumericDataSource(string name, IOfficeXmlSerializable ds, WriteContext context)
		{
			using (WriteContext writeContext = context.Write(name))
			{
				writeContext.WriteElement(ds);
			}
		}

		internal abstract void ReadXmlCore(ReadContext context);

		/// <summary>
		/// Must be called first inside the subclass's element: idx, order, tx and spPr are read in
		/// that fixed sequence, and idx and order are required.
		/// </summary>
		protected void ReadXmlBase(ReadContext c)
		{
			this.Index = c.ReadElementIntegerAttribute("idx", "val");
			this.Order = c.ReadElementIntegerAttribute("order", "val");
			this.Text = c.ReadOptionalElement<SeriesText>("tx");
			this.ShapeProperties = c.ReadOptionalElement<AlroRia.Drawing.ShapeProperties>("spPr");
		}

		internal abstract void WriteXmlCore(WriteContext context);

		/// <summary>
		/// Writes in the same order ReadXmlBase reads.
		/// </summary>
		protected void WriteXmlBase(WriteContext c)
		{
			c.WriteElementIntegerAttribute("idx", "val", this.Index);
			c.WriteElementIntegerAttribute("order", "val", this.Order);
			c.WriteOptionalElement(this.Text);
			c.WriteOptionalElement(this.ShapeProperties);
		}
	}

	/// <summary>
	/// An area-chart series that adds values, categories, data points, labels, trend lines, error
	/// bars and picture options, and forwards value-change events from its numeric source.
	/// </summary>
	public class AreaSeries : Series, AlroRia.Chart.Internals.INumericValuesProvider, IDataPointOwner, IDataLabelsOwner
	{
		private readonly DataPoints _dPt = new DataPoints();

		private readonly ObservableCollection<TrendLine> _trendLines = new ObservableCollection<TrendLine>();

		private NumericDataSource _values;

		private DataSource _cat;

		private DataLabels _dlbls;

		private ErrorBars _errorBars;

		private PictureOptions _pictureOptions;

		public ObservableCollection<TrendLine> TrendLines
		{
			get
			{
				return this._trendLines;
			}
		}

		public DataSource Categories
		{
			get
			{
				return this._cat;
			}
			set
			{
				this._cat = value;
				base.notifyPropertyChanged("Categories");
			}
		}

		public NumericDataSource Values
		{
			get
			{
				return this._values;
			}
			set
			{
				// The handler is detached from the old source before replacing it, so a discarded
				// source no longer raises this series' ValueChanged; the new source is then
				// attached.
				if (this._values != null)
				{
					this._values.ValueChanged -= new EventHandler(this.numericDataSource_ValueChanged);
				}
				this._values = value;
				base.notifyPropertyChanged("Values");
				if (this._values != null)
				{
					this._values.ValueChanged += new EventHandler(this.numericDataSource_ValueChanged);
				}
			}
		}

		public DataPoints DataPoints
		{
			get
			{
				return this._dPt;
			}
		}

		public ErrorBars ErrorBars
		{
			get
			{
				return this._errorBars;
			}
			set
			{
				this._errorBars = value;
				base.notifyPropertyChanged("ErrorBars");
			}
		}

		public DataLabels DataLabels
		{
			get
			{
				return this._dlbls;
			}
			set
			{
				this._dlbls = value;
				base.notifyPropertyChanged("DataLabels");
			}
		}

		public PictureOptions PictureOptions
		{
			get
			{
				return this._pictureOptions;
			}
			set
			{
				this._pictureOptions = value;
				base.notifyPropertyChanged("PictureOptions");
			}
		}

		public AreaSeries()
		{
		}

		public IEnumerable<NumericValue> GetValues()
		{
			// Reads straight from Values, so Values must be set before this is called.
			return this.Values.NumericValues;
		}

		private void numericDataSource_ValueChanged(object sender, EventArgs e)
		{
			// Copying the delegate to a local before the null check means a handler removed
			// between the check and the call cannot cause a null invocation.
			EventHandler eventHandler = this.ValueChanged;
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}

		public event EventHandler ValueChanged;

		internal override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext readContext = context.Read("ser"))
			{
				this.ReadXmlBase(readContext);
				this.PictureOptions = readContext.ReadOptionalElement<PictureOptions>("pictureOptions");
				// Data points are cleared and then refilled from each consecutive "dPt" element;
				// the loop stops at the first element with another name.
				this.DataPoints.Clear();
				while (readContext.ReaderLocalName == "dPt")
				{
					this.DataPoints.Add(readContext.ReadElement<DataPoint>());
				}
				this.DataLabels = readContext.ReadOptionalElement<DataLabels>("dLbls");
				// Trend lines are appended for each consecutive "trendline" element; unlike
				// DataPoints, the collection is not cleared first.
				while (readContext.ReaderLocalName == "trendline")
				{
					this.TrendLines.Add(readContext.ReadElement<TrendLine>());
				}
				this.ErrorBars = readContext.ReadOptionalElement<ErrorBars>("errBars");
				// Categories are assigned to the field directly, bypassing the property-changed
				// notification, while Values goes through its setter so its change handler gets
				// attached.
				this._cat = DataSource.ReadOptionalDataSource("cat", readContext);
				this.Values = NumericDataSource.ReadNumericDataSource("val", readContext);
				base.Extension = readContext.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		internal override void WriteXmlCore(WriteContext context)
		{
			using (WriteContext writeContext = context.Write("ser"))
			{
				this.WriteXmlBase(writeContext);
				writeContext.WriteOptionalElement(this.PictureOptions);
				// Elements are written in the same order ReadXmlCore reads them, which the
				// sequential reader depends on when the output is loaded again.
				foreach (DataPoint dataPoint in this.DataPoints)
				{
					writeContext.WriteElement(dataPoint);
				}
				writeContext.WriteOptionalElement(this.DataLabels);
				foreach (TrendLine trendLine in this.TrendLines)
				{
					writeContext.WriteElement(trendLine);
				}
				writeContext.WriteOptionalElement(this.ErrorBars);
				// Categories and values each get their own named wrapper, and are skipped entirely
				// when null.
				base.WriteOptionalNumericDataSource("cat", this.Categories, writeContext);
				base.WriteOptionalNumericDataSource("val", this.Values, writeContext);
				writeContext.WriteOptionalElement(base.Extension);
			}
		}
	}
}
