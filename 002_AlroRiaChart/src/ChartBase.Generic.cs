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
	}
}
