using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The texts of a workbook, each kept once with its index in order of first use.
	/// </summary>
	public class SharedStrings
	{
		private readonly List<object> _items = new List<object>();
		private readonly Dictionary<object, int> _indexes = new Dictionary<object, int>();

		/// <summary>
		/// The index of the item, adding it when new.
		/// </summary>
		public int GetIndex(object item)
		{
			int index;
			if (!_indexes.TryGetValue(item, out index))
			{
				index = _items.Count;
				_items.Add(item);
				_indexes.Add(item, index);
			}
			return index;
		}

		public object this[int index]
		{
			get { return _items[index]; }
		}

		public IEnumerable<object> GetUniqueItems()
		{
			return _items;
		}
	}
}
