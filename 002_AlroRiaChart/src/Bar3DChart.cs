using System.Collections.Generic;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// A 3D bar or column chart ("bar3DChart"), with an optional series axis for its depth.
	/// </summary>
	public class Bar3DChart : BarChartBase, I3DChart
	{
		private int _gapDepth = 150;

		private ChartShape? _shape;

		private Axis _thirdAxis;

		/// <summary>
		/// The default of 150 is also the one left out on write, so it round-trips.
		/// </summary>
		public int GapDepth
		{
			get { return this._gapDepth; }
			set { this._gapDepth = value; base.notifyPropertyChanged("GapDepth"); }
		}

		/// <summary>
		/// The shape of the bars; null when not given, which draws boxes.
		/// </summary>
		public ChartShape? Shape
		{
			get { return this._shape; }
			set { this._shape = value; base.notifyPropertyChanged("Shape"); }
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
			using (ReadContext c = context.Read("bar3DChart"))
			{
				base.ReadXmlBase(c);
				this._gapDepth = c.ReadOptionalElementIntegerAttribute("gapDepth", 150);
				this._shape = c.ReadOptionalElementEnumAttribute<ChartShape>("shape");
				base.ReadAxisIds(c);
				ChartBase.ReadAxisId(c, true, (Axis a) => this.ThirdAxis = a);
				base.Extension = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		internal override void WriteXmlCore(WriteContext context)
		{
			using (WriteContext c = context.Write("bar3DChart"))
			{
				base.WriteXmlBase(c);
				c.WriteOptionalElementIntegerAttribute("gapDepth", this._gapDepth, 150);
				c.WriteOptionalElementEnumAttribute("shape", this._shape);
				base.WriteAxisIds(c);
				c.WriteOptionalElement(base.Extension);
			}
		}
	}
}
