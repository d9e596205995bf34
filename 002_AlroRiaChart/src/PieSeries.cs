using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// A series of a pie chart ("ser" of CT_PieSer); it has no trend lines or error bars.
	/// </summary>
	public class PieSeries : ValueSeries
	{
		private int? _explosion;

		/// <summary>
		/// How far the slices stand out of the pie, in percent of its radius.
		/// </summary>
		public int? Explosion
		{
			get { return this._explosion; }
			set { this._explosion = value; base.notifyPropertyChanged("Explosion"); }
		}

		internal override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext c = context.Read("ser"))
			{
				base.ReadXmlBase(c);
				this._explosion = c.ReadOptionalElementIntegerAttribute("explosion");
				base.ReadPoints(c);
				base.ReadData(c, "cat", "val");
				base.Extension = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		internal override void WriteXmlCore(WriteContext context)
		{
			using (WriteContext c = context.Write("ser"))
			{
				base.WriteXmlBase(c);
				c.WriteOptionalElementIntegerAttribute("explosion", this._explosion);
				base.WritePoints(c);
				base.WriteData(c, "cat", "val");
				c.WriteOptionalElement(base.Extension);
			}
		}
	}
}
