using System;
using System.Collections.Generic;
using AlroRia.Core;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Gathers the changes made while it is open into one unit, undone at once; it is kept when
	/// disposed, if anything changed.
	/// </summary>
	public class UndoUnitScope : IDisposable, IUndoUnit
	{
		private readonly UndoManager _manager;
		private readonly UndoUnitScope _parent;
		private readonly List<IUndoUnit> _units = new List<IUndoUnit>();
		private bool _disposed;

		internal UndoUnitScope(UndoManager manager, string name)
		{
			_manager = manager;
			Name = name;
			_parent = manager.OpenScope;
			manager.OpenScope = this;
		}

		public string Name { get; private set; }

		internal void Add(IUndoUnit unit)
		{
			_units.Add(unit);
		}

		public void Dispose()
		{
			if (_disposed)
				return;
			_disposed = true;
			_manager.OpenScope = _parent;
			if (_units.Count > 0)
				_manager.Add(this);
		}

		/// <summary>
		/// Undoes the gathered changes, the last first.
		/// </summary>
		public void Do()
		{
			for (int i = _units.Count - 1; i >= 0; i--)
				_units[i].Do();
		}

		public bool Merge(IUndoUnit unit)
		{
			return false;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
