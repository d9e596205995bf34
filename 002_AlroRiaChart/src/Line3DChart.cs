using System.Collections.Generic;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// A 3D line chart ("line3DChart"): its series stand one behind the other along a series
	/// axis, which crosses the category axis.
	/// </summary>
	public class Line3DChart : LineChartBase, I3DChart
	{
		private int _gapDepth = 150;

		private Axis _thirdAxis;

		public Line3DChart()
		{
			this.ThirdAxis = new SeriesAxis { Position = AxisPosition.Bottom, CrossAxis = base.FirstAxis };
		}

		/// <summary>
		/// The default of 150 is also the one left out on write, so it round-trips.
		/// </summary>
		public int GapDepth
		{
			get { return this._gapDepth; }
			set { this._gapDepth = value; base.notifyPropertyChanged("GapDepth"); }
		}

		public Axis ThirdAxis
		{
			get { return this._thirdAxis; }
			set { base.OnAxisChanged(this._thirdAxis, value); this._thirdAxis = value; }
		}

		internal override IEnumerable<Axis> GetAxes()
		{
			foreach (Axis axis in base.GetAxes())
			{
				yield return axis;
			}
			yield return this._thirdAxis;
		}

		internal override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext c = context.Read("line3DChart"))
			{
				base.ReadXmlBase(c);
				this._gapDepth = c.ReadOptionalElementIntegerAttribute("gapDepth", 150);
				base.ReadAxisIds(c);
				ChartBase.ReadAxisId(c, false, (Axis a) => this.ThirdAxis = a);
				base.Extension = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		internal override void WriteXmlCore(WriteContext context)
		{
			using (WriteContext c = context.Write("line3DChart"))
			{
				base.WriteXmlBase(c);
				c.WriteOptionalElementIntegerAttribute("gapDepth", this._gapDepth, 150);
				base.WriteAxisIds(c);
				c.WriteOptionalElement(base.Extension);
			}
		}
	}
}
