/*
 * Reads and writes one bar-chart series as a ser element, and leaves the shared series content to
 * the ValueSeries base. The bar-specific fields sit at fixed points between the base's elements,
 * so ReadXmlCore and WriteXmlCore call the same steps in the same order.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// A series of a bar or column chart ("ser" of CT_BarSer).
	/// </summary>
	public class BarSeries : ValueSeries
	{
		private bool? _invertIfNegative;

		private PictureOptions _pictureOptions;

		private ChartShape? _shape;

		public bool? InvertIfNegative
		{
			get { return this._invertIfNegative; }
			set { this._invertIfNegative = value; base.notifyPropertyChanged("InvertIfNegative"); }
		}

		public PictureOptions PictureOptions
		{
			get { return this._pictureOptions; }
			set { this._pictureOptions = value; base.notifyPropertyChanged("PictureOptions"); }
		}

		/// <summary>
		/// The shape of the bars of a 3D chart; null to take the chart's.
		/// </summary>
		public ChartShape? Shape
		{
			get { return this._shape; }
			set { this._shape = value; base.notifyPropertyChanged("Shape"); }
		}

		internal override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext c = context.Read("ser"))
			{
				// Base elements come first, and each call after it reads the next elements in file
				// order; WriteXmlCore repeats that order exactly.
				base.ReadXmlBase(c);
				this._invertIfNegative = c.ReadOptionalElementBooleanAttribute("invertIfNegative");
				this._pictureOptions = c.ReadOptionalElement<PictureOptions>("pictureOptions");
				base.ReadPoints(c);
				base.ReadTrendLinesAndErrorBars(c);
				// Categories are read from cat and values from val, and WriteData writes them
				// under the same two names.
				base.ReadData(c, "cat", "val");
				this._shape = c.ReadOptionalElementEnumAttribute<ChartShape>("shape");
				base.Extension = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		internal override void WriteXmlCore(WriteContext context)
		{
			using (WriteContext c = context.Write("ser"))
			{
				base.WriteXmlBase(c);
				c.WriteOptionalElementBooleanAttribute("invertIfNegative", this._invertIfNegative);
				c.WriteOptionalElement(this._pictureOptions);
				base.WritePoints(c);
				base.WriteTrendLinesAndErrorBars(c);
				base.WriteData(c, "cat", "val");
				c.WriteOptionalElementEnumAttribute("shape", this._shape);
				c.WriteOptionalElement(base.Extension);
			}
		}
	}
}
