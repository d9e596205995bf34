using System;
using System.Collections.Generic;
using System.Linq;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The cells a pane shows: from its first row and column to the last ones it holds. Changed
	/// is raised whenever the pane scrolls, resizes or gets other rows or columns.
	/// </summary>
	public class CellsWindow
	{
		private readonly WorksheetPane _pane;

		internal CellsWindow(WorksheetPane pane)
		{
			_pane = pane;
			pane.PropertyChanged += (s, e) => OnChanged();
			pane.Rows.CollectionChanged += (s, e) => OnChanged();
			pane.Columns.CollectionChanged += (s, e) => OnChanged();
		}

		public event EventHandler Changed;

		public Worksheet Worksheet { get { return _pane.Worksheet; } }

		public RangeAddress Address
		{
			get
			{
				var rows = _pane.Rows;
				var columns = _pane.Columns;
				int bottom = rows.Count > 0 ? rows[rows.Count - 1].Index : _pane.Top;
				int right = columns.Count > 0 ? columns[columns.Count - 1].Index : _pane.Left;
				return new RangeAddress(new CellAddress(_pane.Top, _pane.Left), new CellAddress(bottom, right));
			}
		}

		public bool Contains(CellAddress address)
		{
			return Address.Contains(address);
		}

		/// <summary>
		/// The cells kept by the worksheet that lie in the window.
		/// </summary>
		public IEnumerable<Cell> GetCells()
		{
			RangeAddress address = Address;
			return Worksheet.GetCells().Where(c => address.Contains(c.Address));
		}

		private void OnChanged()
		{
			var handler = Changed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
