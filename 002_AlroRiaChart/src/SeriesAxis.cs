/*
 * Adds two optional skip counts to the shared axis settings. It reads and writes them after the
 * common axis content and before the extension list, each as an optional element's integer
 * attribute.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// Series axis ("serAx"), the depth axis of a 3D chart.
	/// </summary>
	public class SeriesAxis : Axis
	{
		private int? _tickLabelSkip;

		private int? _tickMarkSkip;

		public int? TickLabelSkip
		{
			get { return this._tickLabelSkip; }
			set { this._tickLabelSkip = value; base.notifyPropertyChanged("TickLabelSkip"); }
		}

		public int? TickMarkSkip
		{
			get { return this._tickMarkSkip; }
			set { this._tickMarkSkip = value; base.notifyPropertyChanged("TickMarkSkip"); }
		}

		internal override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext c = context.Read("serAx"))
			{
				// The shared axis elements come first in the sequence, so the skip counts can only
				// be read after them. The write below keeps the same order.
				base.ReadXmlBase(c);
				this._tickLabelSkip = c.ReadOptionalElementIntegerAttribute("tickLblSkip");
				this._tickMarkSkip = c.ReadOptionalElementIntegerAttribute("tickMarkSkip");
				base.Extension = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		internal override void WriteXmlCore(WriteContext context)
		{
			using (WriteContext c = context.Write("serAx"))
			{
				base.WriteXmlBase(c);
				c.WriteOptionalElementIntegerAttribute("tickLblSkip", this._tickLabelSkip);
				c.WriteOptionalElementIntegerAttribute("tickMarkSkip", this._tickMarkSkip);
				c.WriteOptionalElement(base.Extension);
			}
		}
	}
}
