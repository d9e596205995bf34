/*
 * Reads and writes a 3D pie chart: its vary-colors flag, series, data labels and extension, in
 * schema order.
 */
using System.Collections.Generic;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// A 3D pie chart ("pie3DChart"); a pie has no axes.
	/// </summary>
	public class Pie3DChart : ChartBase<PieSeries>
	{
		protected override void VerifyAxes()
		{
		}

		internal override IEnumerable<Axis> GetAxes()
		{
			// Yields nothing, so code that collects axes from charts finds none for a pie.
			yield break;
		}

		internal override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext c = context.Read("pie3DChart"))
			{
				// Unlike PieChart, no first slice angle is read or written here.
				base.VaryColors = c.ReadOptionalElementBooleanAttribute("varyColors");
				base.ReadSeries(c);
				base.DataLabels = c.ReadOptionalElement<DataLabels>("dLbls");
				base.Extension = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		internal override void WriteXmlCore(WriteContext context)
		{
			using (WriteContext c = context.Write("pie3DChart"))
			{
				c.WriteOptionalElementBooleanAttribute("varyColors", base.VaryColors);
				base.WriteSeries(c);
				c.WriteOptionalElement(base.DataLabels);
				c.WriteOptionalElement(base.Extension);
			}
		}
	}
}
