using System.Collections.Generic;
using AlroRia.Core.Notification;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A row or a column of a worksheet.
	/// </summary>
	public abstract class Dimension : ViewModelBase
	{
		private readonly Worksheet _worksheet;
		private int _index;
		private bool _isVisible = true;

		internal Dimension(Worksheet worksheet, int index)
		{
			_worksheet = worksheet;
			_index = index;
		}

		public Worksheet Worksheet { get { return _worksheet; } }

		/// <summary>
		/// Zero-based index.
		/// </summary>
		public int Index { get { return _index; } }

		/// <summary>
		/// "5" for the fifth row, "E" for the fifth column.
		/// </summary>
		public abstract string Label { get; }

		public bool IsVisible
		{
			get { return _isVisible; }
			set
			{
				if (_isVisible == value)
					return;
				bool old = _isVisible;
				_worksheet.Workbook.AddUndo(() => IsVisible = old);
				_isVisible = value;
				// A hidden row or column has no size, so it is kept with the ones not of the default size.
				Row row = this as Row;
				if (row != null)
					_worksheet.Rows.OnSizeChanged(row);
				else
					_worksheet.Columns.OnSizeChanged((Column)this);
				OnLayoutChanged("IsVisible");
			}
		}

		internal void SetIndex(int index)
		{
			_index = index;
		}

		/// <summary>
		/// The borders of the whole row or column; null for none.
		/// </summary>
		public Borders Borders
		{
			get { return FormattingRecord != null ? FormattingRecord.Borders : null; }
		}

		/// <summary>
		/// Tells that the size or visibility changed, and so the size in pixels the headers show:
		/// the row or column, its collection and the worksheet.
		/// </summary>
		internal void OnLayoutChanged(string propertyName)
		{
			notifyPropertyChanged(propertyName);
			notifyPropertyChanged(this is Row ? "ActualHeight" : "ActualWidth");
			_worksheet.OnLayoutChanged();
		}

		public bool IsHidden
		{
			get { return !IsVisible; }
			set { IsVisible = !value; }
		}

		/// <summary>
		/// The formatting of the cells of this row or column that have none of their own.
		/// </summary>
		public CellFormattingRecord FormattingRecord { get; private set; }

		public void SetFormattingRecord(CellFormattingRecord record)
		{
			CellFormattingRecord old = FormattingRecord;
			_worksheet.Workbook.AddUndo(() =>
			{
				SetFormattingRecord(old);
				_worksheet.OnCellBordersOrBackgroundChanged();
			});
			FormattingRecord = record;
		}

		/// <summary>
		/// How many outline groups hold this row or column.
		/// </summary>
		public int OutlineLevel
		{
			get { return RootGroup.GetDepth(_index); }
		}

		/// <summary>
		/// Whether a collapsed outline group ends just before this row or column.
		/// </summary>
		public bool IsCollapsed
		{
			get { return IsCollapsedBefore(RootGroup); }
		}

		private bool IsCollapsedBefore(DimensionGroup group)
		{
			foreach (DimensionGroup child in group.Children)
				if ((child.IsCollapsed && child.Last.Index + 1 == _index) || IsCollapsedBefore(child))
					return true;
			return false;
		}

		protected abstract DimensionGroup RootGroup { get; }

		/// <summary>
		/// The size in device independent units (1/96 inch).
		/// </summary>
		public abstract double ActualSize { get; }

		/// <summary>
		/// Where the row or column starts: the sizes of the ones before it.
		/// </summary>
		public abstract double Offset { get; }

		/// <summary>
		/// The cells of the row or column kept by the worksheet, whether or not they hold anything.
		/// </summary>
		public abstract IEnumerable<Cell> GetCells();

		public override string ToString()
		{
			return Label;
		}
	}
}
