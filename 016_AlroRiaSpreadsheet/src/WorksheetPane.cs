using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using AlroRia.Core.Notification;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A pane of a worksheet window, given by the first row and column it shows and its size in
	/// pixels; it keeps the rows and columns shown.
	/// </summary>
	public class WorksheetPane : ViewModelBase, IWorksheetFragment
	{
		private readonly Worksheet _worksheet;
		private readonly ObservableCollection<Row> _rows = new ObservableCollection<Row>();
		private readonly ObservableCollection<Column> _columns = new ObservableCollection<Column>();
		private int _top;
		private int _left;
		private double _width;
		private double _height;
		private CellsWindow _window;

		internal WorksheetPane(Worksheet worksheet, PaneType paneType)
		{
			_worksheet = worksheet;
			PaneType = paneType;
		}

		public Worksheet Worksheet { get { return _worksheet; } }
		public PaneType PaneType { get; private set; }

		/// <summary>
		/// Panes side by side show the same rows, and panes one above the other the same columns,
		/// so each scrolls with the other. A PaneType value holds top in its first bit and left in
		/// its second: the pane beside has the second bit turned over (TopLeft and TopRight), the
		/// pane above or below the first (TopLeft and BottomLeft).
		/// </summary>
		public int Top
		{
			get { return _top; }
			set
			{
				int top = Math.Max(0, Math.Min(value, CellAddress.MaxRowIndex));
				if (top == _top)
					return;
				Set(ref _top, top, "Top");
				WorksheetPane beside = _worksheet.GetPane((PaneType)((int)PaneType ^ 2));
				if (beside != null)
					beside.Top = top;
			}
		}

		public int Left
		{
			get { return _left; }
			set
			{
				int left = Math.Max(0, Math.Min(value, CellAddress.MaxColumnIndex));
				if (left == _left)
					return;
				Set(ref _left, left, "Left");
				WorksheetPane aboveOrBelow = _worksheet.GetPane((PaneType)((int)PaneType ^ 1));
				if (aboveOrBelow != null)
					aboveOrBelow.Left = left;
			}
		}

		public double Width
		{
			get { return _width; }
			set { Set(ref _width, value, "Width"); }
		}

		public double Height
		{
			get { return _height; }
			set { Set(ref _height, value, "Height"); }
		}

		/// <summary>
		/// The first row and column the pane can scroll to: below and right of frozen rows and
		/// columns for the panes that scroll.
		/// </summary>
		public int MinTop
		{
			get { return IsFrozen && (PaneType == PaneType.BottomLeft || PaneType == PaneType.BottomRight) ? (int)_worksheet.View.Pane.YSplit : 0; }
		}

		public int MinLeft
		{
			get { return IsFrozen && (PaneType == PaneType.TopRight || PaneType == PaneType.BottomRight) ? (int)_worksheet.View.Pane.XSplit : 0; }
		}

		private bool IsFrozen
		{
			get { return _worksheet.View.Pane != null && _worksheet.View.Pane.State == PaneState.Frozen; }
		}

		/// <summary>
		/// The rows and columns shown, at least partly.
		/// </summary>
		public ObservableCollection<Row> Rows { get { return _rows; } }
		public ObservableCollection<Column> Columns { get { return _columns; } }

		/// <summary>
		/// The cells shown, following the pane as it scrolls.
		/// </summary>
		public CellsWindow Window
		{
			get { return _window ?? (_window = new CellsWindow(this)); }
		}

		/// <summary>
		/// In a divided window the panes left of the division take the width of the columns they
		/// keep, and those above it the height of the rows they keep; the others take what they
		/// are given.
		/// </summary>
		double? IWorksheetFragment.DesiredWidth
		{
			get
			{
				Pane pane = _worksheet.View.Pane;
				if (pane == null || pane.XSplit == 0 || PaneType == PaneType.TopRight || PaneType == PaneType.BottomRight)
					return null;
				return _worksheet.Columns.GetOffset(_left + (int)pane.XSplit) - _worksheet.Columns.GetOffset(_left);
			}
		}

		double? IWorksheetFragment.DesiredHeight
		{
			get
			{
				Pane pane = _worksheet.View.Pane;
				if (pane == null || pane.YSplit == 0 || PaneType == PaneType.BottomLeft || PaneType == PaneType.BottomRight)
					return null;
				return _worksheet.Rows.GetOffset(_top + (int)pane.YSplit) - _worksheet.Rows.GetOffset(_top);
			}
		}

		public IEnumerable<Row> GetRows() { return _rows; }
		public IEnumerable<Column> GetColumns() { return _columns; }

		public IEnumerable<Cell> GetCells()
		{
			return Window.GetCells();
		}

		public bool Contains(Cell cell)
		{
			return cell.Worksheet == _worksheet && Window.Contains(cell.Address);
		}

		public void EnsureVisible(Cell cell)
		{
			EnsureVisible(cell.Address);
		}

		/// <summary>
		/// Scrolls the least that shows the cell whole, when the pane can scroll that way.
		/// </summary>
		public void EnsureVisible(CellAddress address)
		{
			EnsureVisibleRow(address);
			EnsureVisibleColumn(address);
		}

		public void EnsureVisibleRow(CellAddress address)
		{
			Top = FirstToShow(_worksheet.Rows, address.Row, _top, MinTop, _height);
		}

		public void EnsureVisibleColumn(CellAddress address)
		{
			Left = FirstToShow(_worksheet.Columns, address.Column, _left, MinLeft, _width);
		}

		private static int FirstToShow<T>(DimensionCollection<T> dimensions, int index, int first, int min, double size) where T : Dimension
		{
			if (index < min)
				return first;
			if (index < first)
				return index;
			double end = dimensions.GetOffset(index + 1);
			if (size <= 0 || end - dimensions.GetOffset(first) <= size)
				return first;
			return Math.Min(index, Math.Max(min, dimensions.GetIndexForOffset(end - size) + 1));
		}

		/// <summary>
		/// Makes this pane the one that receives the keyboard.
		/// </summary>
		public void Activate()
		{
			if (_worksheet.View.Pane != null)
				_worksheet.View.Pane.ActivePane = PaneType;
		}

		/// <summary>
		/// The cell at a point given from the top-left corner of the pane.
		/// </summary>
		public CellAddress GetCellAddressAt(Point point)
		{
			return new CellAddress(_worksheet.Rows.GetIndexForOffset(point.Y + _worksheet.Rows.GetOffset(_top)),
				_worksheet.Columns.GetIndexForOffset(point.X + _worksheet.Columns.GetOffset(_left)));
		}

		/// <summary>
		/// The cell shown nearest to the point, which may lie outside the pane.
		/// </summary>
		public CellAddress GetCellClosestAddressAt(Point point)
		{
			return GetCellAddressAt(new Point(Math.Max(0, Math.Min(point.X, Math.Max(0, _width - 1))), Math.Max(0, Math.Min(point.Y, Math.Max(0, _height - 1)))));
		}

		/// <summary>
		/// Works out again the rows and columns shown, after a scroll, a resize or a change of
		/// sizes; a pane that keeps the rows or columns before the division shows those only (less
		/// half a pixel, so that the rounding of their sizes adds none).
		/// </summary>
		internal void Refresh()
		{
			IWorksheetFragment fragment = this;
			Fill(_rows, _worksheet.Rows, _top, fragment.DesiredHeight - 0.5 ?? _height);
			Fill(_columns, _worksheet.Columns, _left, fragment.DesiredWidth - 0.5 ?? _width);
		}

		private static void Fill<T>(ObservableCollection<T> shown, DimensionCollection<T> dimensions, int first, double size) where T : Dimension
		{
			var items = new List<T>();
			double offset = 0;
			for (int i = first; i < dimensions.Count && (offset < size || items.Count == 0); i++)
			{
				T item = dimensions[i];
				items.Add(item);
				offset += item.IsVisible ? item.ActualSize : 0;
			}
			if (items.SequenceEqual(shown))
				return;
			shown.Clear();
			foreach (T item in items)
				shown.Add(item);
		}

		private void Set<T>(ref T field, T value, string name)
		{
			if (Equals(field, value))
				return;
			field = value;
			Refresh();
			notifyPropertyChanged(name);
		}
	}
}
