using System;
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

		public bool ValidIndex(int index)
		{
			return index >= 0 && index < Count;
		}

		/// <summary>
		/// Raised when a row or column changes size or visibility, or rows or columns are
		/// inserted or deleted.
		/// </summary>
		public event EventHandler LayoutChanged;

		internal void OnLayoutChanged()
		{
			var handler = LayoutChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Moves the rows or columns from the index on by the count: forward to make room
		/// (count above 0), back over deleted ones (below 0, the deleted ones dropped and
		/// given back, keeping their index for Restore).
		/// </summary>
		internal List<T> Shift(int index, int count)
		{
			var deleted = new List<T>();
			var moved = _items.Values.Where(i => i.Index >= index).OrderBy(i => count > 0 ? -i.Index : i.Index).ToList();
			foreach (T item in moved)
			{
				_items.Remove(item.Index);
				_sized.Remove(item.Index);
				if (count < 0 && item.Index < index - count)
				{
					deleted.Add(item);
					continue;
				}
				item.SetIndex(item.Index + count);
				if (item.Index < Count)
				{
					_items[item.Index] = item;
					if (item.ActualSize != DefaultSize)
						_sized[item.Index] = item;
				}
			}
			OnLayoutChanged();
			return deleted;
		}

		/// <summary>
		/// Puts deleted rows or columns back at their index, once room is made for them.
		/// </summary>
		internal void Restore(IEnumerable<T> items)
		{
			foreach (T item in items)
			{
				_items[item.Index] = item;
				if (item.ActualSize != DefaultSize)
					_sized[item.Index] = item;
			}
			OnLayoutChanged();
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
