using System;
using System.Collections.Generic;
using System.Linq;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// The cells of a pane's window that pass a filter, kept until the window moves. Dispose stops
	/// following the window.
	/// </summary>
	internal sealed class CellsWindowView : IDisposable
	{
		private readonly CellsWindow _window;
		private readonly Func<Cell, bool> _filter;
		private List<Cell> _cells;

		public CellsWindowView(CellsWindow window, Func<Cell, bool> filter)
		{
			_window = window;
			_filter = filter;
			_window.Changed += OnWindowChanged;
		}

		private void OnWindowChanged(object sender, EventArgs e)
		{
			_cells = null;
		}

		public IEnumerable<Cell> GetCells()
		{
			return _cells ?? (_cells = _window.GetCells().Where(_filter).ToList());
		}

		public void Dispose()
		{
			_window.Changed -= OnWindowChanged;
			_cells = null;
		}
	}
}
