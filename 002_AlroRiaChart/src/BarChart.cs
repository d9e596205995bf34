using System.Collections.ObjectModel;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// A flat bar or column chart ("barChart").
	/// </summary>
	public class BarChart : BarChartBase
	{
		private readonly ObservableCollection<ChartLines> _seriesLines = new ObservableCollection<ChartLines>();

		private int? _overlap;

		/// <summary>
		/// How far the bars of a group overlap, in percent from -100 to 100; null when not given.
		/// </summary>
		public int? Overlap
		{
			get { return this._overlap; }
			set { this._overlap = value; base.notifyPropertyChanged("Overlap"); }
		}

		/// <summary>
		/// The lines joining the stacked bars of a series.
		/// </summary>
		public ObservableCollection<ChartLines> SeriesLines
		{
			get { return this._seriesLines; }
		}

		internal override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext c = context.Read("barChart"))
			{
				base.ReadXmlBase(c);
				this._overlap = c.ReadOptionalElementIntegerAttribute("overlap");
				this._seriesLines.Clear();
				while (c.ReaderLocalName == "serLines")
				{
					this._seriesLines.Add(c.ReadElementAs<ChartLines>("serLines"));
				}
				base.ReadAxisIds(c);
				base.Extension = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		internal override void WriteXmlCore(WriteContext context)
		{
			using (WriteContext c = context.Write("barChart"))
			{
				base.WriteXmlBase(c);
				c.WriteOptionalElementIntegerAttribute("overlap", this._overlap);
				foreach (ChartLines lines in this._seriesLines)
				{
					c.WriteElementAs(lines, "serLines");
				}
				base.WriteAxisIds(c);
				c.WriteOptionalElement(base.Extension);
			}
		}
	}
}
