using System.Collections.Generic;
using System.Linq;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// Sequence helpers of the paginator: page breaks taken two by two, and every page of a
	/// grid of breaks.
	/// </summary>
	internal static class SequenceExtensions
	{
		/// <summary>
		/// The largest number, or the default for an empty sequence.
		/// </summary>
		public static int Max(this IEnumerable<int> items, int defaultValue)
		{
			return items.DefaultIfEmpty(defaultValue).Max();
		}

		/// <summary>
		/// Each item with the next one: 0, 5, 9 gives (0, 5), (5, 9).
		/// </summary>
		public static IEnumerable<Pair<T, T>> GetNeighbors<T>(this IEnumerable<T> items)
		{
			var list = items.ToList();
			for (int i = 0; i + 1 < list.Count; i++)
				yield return new Pair<T, T>(list[i], list[i + 1]);
		}

		/// <summary>
		/// Every item of the first sequence with every item of the second, the second varying
		/// first.
		/// </summary>
		public static IEnumerable<Pair<T1, T2>> CrossProduct<T1, T2>(this IEnumerable<T1> first, IEnumerable<T2> second)
		{
			var seconds = second.ToList();
			return first.SelectMany(a => seconds.Select(b => new Pair<T1, T2>(a, b)));
		}

		/// <summary>
		/// The kept cell at the address; null for a cell not kept.
		/// </summary>
		public static Cell GetItemIfAny(this ICollection<Cell> cells, CellAddress address)
		{
			return cells.FirstOrDefault(c => c.Address == address);
		}

		/// <summary>
		/// The opposite direction: Up for Down, Left for Right.
		/// </summary>
		public static NavigationDirection GetOpposite(this NavigationDirection direction)
		{
			switch (direction)
			{
				case NavigationDirection.Left: return NavigationDirection.Right;
				case NavigationDirection.Right: return NavigationDirection.Left;
				case NavigationDirection.Up: return NavigationDirection.Down;
				default: return NavigationDirection.Up;
			}
		}
	}
}
