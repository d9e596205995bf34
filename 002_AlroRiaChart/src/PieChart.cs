using System.Collections.Generic;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// A flat pie chart ("pieChart"); a pie has no axes.
	/// </summary>
	public class PieChart : ChartBase<PieSeries>
	{
		private int? _firstSliceAngle;

		/// <summary>
		/// The angle of the first slice in degrees clockwise from the top; null when not given.
		/// </summary>
		public int? FirstSliceAngle
		{
			get { return this._firstSliceAngle; }
			set { this._firstSliceAngle = value; base.notifyPropertyChanged("FirstSliceAngle"); }
		}

		protected override void VerifyAxes()
		{
		}

		internal override IEnumerable<Axis> GetAxes()
		{
			yield break;
		}

		internal override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext c = context.Read("pieChart"))
			{
				base.VaryColors = c.ReadOptionalElementBooleanAttribute("varyColors");
				base.ReadSeries(c);
				base.DataLabels = c.ReadOptionalElement<DataLabels>("dLbls");
				this._firstSliceAngle = c.ReadOptionalElementIntegerAttribute("firstSliceAng");
				base.Extension = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		internal override void WriteXmlCore(WriteContext context)
		{
			using (WriteContext c = context.Write("pieChart"))
			{
				c.WriteOptionalElementBooleanAttribute("varyColors", base.VaryColors);
				base.WriteSeries(c);
				c.WriteOptionalElement(base.DataLabels);
				c.WriteOptionalElementIntegerAttribute("firstSliceAng", this._firstSliceAngle);
				c.WriteOptionalElement(base.Extension);
			}
		}
	}
}
