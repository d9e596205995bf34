using System.Collections.ObjectModel;
using AlroRia.Chart.Internals;
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;
using AlroRia.Drawing;

namespace AlroRia.Chart
{
	/// <summary>
	/// The plot area of a chart ("plotArea"): its charts, then the axes they are drawn on. The
	/// charts name their axes by id, so the axes are set once all of them are read. Its layout and
	/// data table, and charts and axes of kinds not modelled here, are not kept.
	/// </summary>
	public class PlotArea : ViewModelBase, IOfficeXmlSerializable, IShape
	{
		private readonly ObservableCollection<ChartBase> _charts = new ObservableCollection<ChartBase>();

		private readonly ObservableCollection<Axis> _axes = new ObservableCollection<Axis>();

		private ShapeProperties _spPr;

		private ExtensionElement _extLst;

		public ObservableCollection<ChartBase> Charts
		{
			get { return this._charts; }
		}

		public ObservableCollection<Axis> Axes
		{
			get { return this._axes; }
		}

		public ShapeProperties ShapeProperties
		{
			get { return this._spPr; }
			set { this._spPr = value; base.notifyPropertyChanged("ShapeProperties"); }
		}

		// CT_PlotArea
		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext c = context.Read("plotArea"))
			{
				AxisResolver resolver = new AxisResolver();
				c.AddData(resolver);
				c.WarnIf("layout");
				this._charts.Clear();
				for (string name = c.ReaderLocalName; name != null && name.EndsWith("Chart"); name = c.ReaderLocalName)
				{
					ChartBase chart = readChart(name, c);
					if (chart != null)
					{
						this._charts.Add(chart);
					}
				}
				this._axes.Clear();
				for (string name = c.ReaderLocalName; name != null && name.EndsWith("Ax"); name = c.ReaderLocalName)
				{
					Axis axis = readAxis(name, c);
					if (axis != null)
					{
						this._axes.Add(axis);
					}
				}
				resolver.Resolve();
				foreach (ChartBase chart in this._charts)
				{
					chart.OnAxesResolved();
				}
				c.WarnIf("dTable");
				this._spPr = c.ReadOptionalElement<ShapeProperties>("spPr");
				this._extLst = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		/// <summary>
		/// Reads the chart of that element name; one of a kind not modelled is skipped as null.
		/// </summary>
		private static ChartBase readChart(string name, ReadContext c)
		{
			switch (name)
			{
				case "areaChart":
					return c.ReadElement<AreaChart>();
				case "area3DChart":
					return c.ReadElement<Area3DChart>();
				case "barChart":
					return c.ReadElement<BarChart>();
				case "bar3DChart":
					return c.ReadElement<Bar3DChart>();
				case "lineChart":
					return c.ReadElement<LineChart>();
				case "line3DChart":
					return c.ReadElement<Line3DChart>();
				case "pieChart":
					return c.ReadElement<PieChart>();
				case "pie3DChart":
					return c.ReadElement<Pie3DChart>();
				case "scatterChart":
					return c.ReadElement<ScatterChart>();
				default:
					c.WarnIf(name);
					return null;
			}
		}

		private static Axis readAxis(string name, ReadContext c)
		{
			switch (name)
			{
				case "catAx":
					return c.ReadElement<CategoryAxis>();
				case "valAx":
					return c.ReadElement<ValueAxis>();
				case "serAx":
					return c.ReadElement<SeriesAxis>();
				default:
					c.WarnIf(name);
					return null;
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write("plotArea"))
			{
				c.WriteElements(this._charts);
				c.WriteElements(this._axes);
				c.WriteOptionalElement(this._spPr);
				c.WriteOptionalElement(this._extLst);
			}
		}
	}
}
