using System.Collections.Generic;
using System.Linq;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// What flat and 3D area charts share: grouping, series, labels and drop lines, read and
	/// written in this order by ReadXmlBase and WriteXmlBase.
	/// </summary>
	public abstract class AreaChartBase : ChartBase<AreaSeries>
	{
		private Grouping _grouping;

		private ChartLines _dropLines;

		public Grouping Grouping
		{
			get { return this._grouping; }
			set { this._grouping = value; base.notifyPropertyChanged("Grouping"); }
		}

		public ChartLines DropLines
		{
			get { return this._dropLines; }
			set { this._dropLines = value; base.notifyPropertyChanged("DropLines"); }
		}

		/// <summary>
		/// The category indexes that hold a value in some series, in order: one entry for each
		/// category drawn.
		/// </summary>
		internal List<int> GetDisplayInformation()
		{
			return base.Series.Where(s => s.Values != null).SelectMany(s => s.GetValues()).Select(v => v.Index).Distinct().OrderBy(i => i).ToList();
		}

		protected void ReadXmlBase(ReadContext c)
		{
			base.ReadGroupedSeries(c, out this._grouping, out this._dropLines);
		}

		protected void WriteXmlBase(WriteContext c)
		{
			base.WriteGroupedSeries(c, this._grouping, this._dropLines);
		}
	}
}
