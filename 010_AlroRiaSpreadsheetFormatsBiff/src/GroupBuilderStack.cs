using System;
using System.Collections.Generic;

namespace AlroRia.Spreadsheet.Formats.Biff
{
	/// <summary>
	/// Builds the outline groups of rows or columns from their outline levels, given in order:
	/// each level above 0 opens a group that lasts while the following rows (or columns) are at
	/// that level or deeper and next to each other. Groups are made when Close is called, parents
	/// before children.
	/// </summary>
	internal class GroupBuilderStack<T>
		where T : Dimension
	{
		private sealed class Level
		{
			public Dimension First;
			public Dimension Last;
			public readonly List<Level> Children = new List<Level>();
		}

		private readonly DimensionGroup _root;
		private readonly Func<DimensionGroup, Dimension, Dimension, DimensionGroup> _factory;
		private readonly List<Level> _closed = new List<Level>();
		private readonly Stack<Level> _open = new Stack<Level>();

		public GroupBuilderStack(DimensionGroup root, Func<DimensionGroup, Dimension, Dimension, DimensionGroup> factory)
		{
			_root = root;
			_factory = factory;
		}

		/// <summary>
		/// visible and collapsed are carried by the rows and columns themselves.
		/// </summary>
		public void ApplyOutlineLevel(T first, T last, byte level, bool visible, bool collapsed)
		{
			if (_open.Count > 0 && first.Index > _open.Peek().Last.Index + 1)
				CloseTo(0);
			CloseTo(level);
			while (_open.Count < level)
				_open.Push(new Level { First = first, Last = last });
			foreach (Level open in _open)
				open.Last = last;
		}

		public void Close()
		{
			CloseTo(0);
			foreach (Level level in _closed)
				Create(_root, level);
			_closed.Clear();
		}

		private void CloseTo(int level)
		{
			while (_open.Count > level)
			{
				Level closed = _open.Pop();
				(_open.Count > 0 ? _open.Peek().Children : _closed).Add(closed);
			}
		}

		private void Create(DimensionGroup parent, Level level)
		{
			DimensionGroup group = _factory(parent, level.First, level.Last);
			foreach (Level child in level.Children)
				Create(group, child);
		}
	}
}
