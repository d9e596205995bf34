using System.Collections.ObjectModel;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// A chart whose series are all of one kind.
	/// </summary>
	public abstract class ChartBase<T> : ChartBase where T : Series, new()
	{
		private readonly ObservableCollection<T> _series = new ObservableCollection<T>();

		public ObservableCollection<T> Series
		{
			get { return this._series; }
		}

		/// <summary>
		/// Reads the "ser" elements, replacing the series held before.
		/// </summary>
		protected void ReadSeries(ReadContext c)
		{
			this._series.Clear();
			while (c.ReaderLocalName == "ser")
			{
				this._series.Add(c.ReadElement<T>());
			}
		}

		protected void WriteSeries(WriteContext c)
		{
			c.WriteElements(this._series);
		}

		/// <summary>
		/// Reads grouping, varyColors, the series, their labels and the drop lines, in this order,
		/// as line and area charts hold them.
		/// </summary>
		protected void ReadGroupedSeries(ReadContext c, out Grouping grouping, out ChartLines dropLines)
		{
			grouping = c.ReadOptionalElementEnumAttribute<Grouping>("grouping") ?? Grouping.Standard;
			base.VaryColors = c.ReadOptionalElementBooleanAttribute("varyColors");
			this.ReadSeries(c);
			base.DataLabels = c.ReadOptionalElement<DataLabels>("dLbls");
			dropLines = c.ReadOptionalElementAs<ChartLines>("dropLines");
		}

		protected void WriteGroupedSeries(WriteContext c, Grouping grouping, ChartLines dropLines)
		{
			c.WriteOptionalElementEnumAttribute<Grouping>("grouping", grouping);
			c.WriteOptionalElementBooleanAttribute("varyColors", base.VaryColors);
			this.WriteSeries(c);
			c.WriteOptionalElement(base.DataLabels);
			c.WriteOptionalElementAs(dropLines, "dropLines");
		}
	}
}
