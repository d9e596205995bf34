using System.Collections.Generic;
using System.Linq;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff
{
	/// <summary>
	/// The shared formulas of a worksheet, found by any cell of their range (an Exp token names
	/// the top-left one).
	/// </summary>
	internal class SharedFormulaDictionary<T>
		where T : SharedExpression
	{
		private readonly List<T> _items = new List<T>();

		public void Add(T item)
		{
			_items.Add(item);
		}

		/// <summary>
		/// Throws KeyNotFoundException when no shared formula covers the cell.
		/// </summary>
		public T this[CellAddress address]
		{
			get
			{
				T item = _items.FirstOrDefault(i => i.Address.Contains(address));
				if (item == null)
					throw new KeyNotFoundException(address.Label);
				return item;
			}
		}
	}
}
