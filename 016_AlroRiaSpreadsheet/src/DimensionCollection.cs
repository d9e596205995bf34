using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The rows or the columns of a worksheet; one is made the first time its index is asked for
	/// and kept, so references to it stay on the same one. Enumerating gives the ones kept, by
	/// index. Sizes not the default are tracked to compute offsets.
	/// </summary>
	public abstract class DimensionCollection<T> : IEnumerable<T>
		where T : Dimension
	{
		private readonly Worksheet _worksheet;
		private readonly Dictionary<int, T> _items = new Dictionary<int, T>();
		// Rows or columns whose size differs from the default, by index.
		private readonly SortedDictionary<int, T> _sized = new SortedDictionary<int, T>();

		internal DimensionCollection(Worksheet worksheet)
		{
			_worksheet = worksheet;
		}

		protected Worksheet Worksheet { get { return _worksheet; } }

		protected abstract T Create(int index);

		/// <summary>
		/// The size of one that has no size of its own.
		/// </summary>
		protected abstract double DefaultSize { get; }

		public abstract int Count { get; }

		public T this[int index]
		{
			get
			{
				T item;
				if (!_items.TryGetValue(index, out item))
					_items.Add(index, item = Create(index));
				return item;
			}
		}

		internal void OnSizeChanged(T item)
		{
			_sized[item.Index] = item;
		}

		/// <summary>
		/// The sum of the sizes before the index.
		/// </summary>
		public double GetOffset(int index)
		{
			double offset = index * DefaultSize;
			foreach (T item in _sized.Values.TakeWhile(i => i.Index < index))
				offset += item.ActualSize - DefaultSize;
			return offset;
		}

		/// <summary>
		/// The index of the one that holds the offset.
		/// </summary>
		public int GetIndexForOffset(double offset)
		{
			int index = 0;
			double start = 0;
			foreach (T item in _sized.Values)
			{
				int before = (int)((offset - start) / DefaultSize);
				if (index + before < item.Index)
					return index + before;
				start += (item.Index - index) * DefaultSize;
				if (offset < start + item.ActualSize)
					return item.Index;
				start += item.ActualSize;
				index = item.Index + 1;
			}
			return index + (int)((offset - start) / DefaultSize);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return _items.Values.OrderBy(i => i.Index).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
