using System;
using System.Windows.Controls;
using AlroRia.Core.Notification;

namespace AlroRia.Spreadsheet.Drawing
{
	/// <summary>
	/// Where a drawing (a picture, a chart, ...) sits on a worksheet. Offsets and sizes are in
	/// the units of row heights and column widths.
	/// </summary>
	public abstract class Anchor : ViewModelBase
	{
		protected Anchor(Worksheet worksheet)
		{
			Worksheet = worksheet;
		}

		public Worksheet Worksheet { get; private set; }

		/// <summary>
		/// The drawing.
		/// </summary>
		public object Content { get; set; }

		/// <summary>
		/// The cell of the top-left corner; the offsets are from it (from A1 for an absolute
		/// anchor).
		/// </summary>
		public CellAddress Cell { get; set; }
		public double ColumnOffset { get; set; }
		public double RowOffset { get; set; }

		public virtual double ActualWidth { get; set; }
		public virtual double ActualHeight { get; set; }

		/// <summary>
		/// How the drawing behaves with the sheet; null for the default.
		/// </summary>
		public ClientData ClientData { get; set; }

		/// <summary>
		/// Moves the drawing by the given amounts, keeping its size.
		/// </summary>
		public void Drag(double horizontalChange, double verticalChange)
		{
			double width = ActualWidth, height = ActualHeight;
			MoveTo(Worksheet.Columns[Cell.Column].Offset + ColumnOffset + horizontalChange, Worksheet.Rows[Cell.Row].Offset + RowOffset + verticalChange);
			ActualWidth = width;
			ActualHeight = height;
			OnPlacementChanged();
		}

		/// <summary>
		/// Moves one side of the drawing by the amount, the opposite side staying.
		/// </summary>
		public void DragSide(double amount, Dock side)
		{
			switch (side)
			{
				case Dock.Left:
					double width = ActualWidth;
					MoveTo(Worksheet.Columns[Cell.Column].Offset + ColumnOffset + amount, Worksheet.Rows[Cell.Row].Offset + RowOffset);
					ActualWidth = Math.Max(0, width - amount);
					break;
				case Dock.Top:
					double height = ActualHeight;
					MoveTo(Worksheet.Columns[Cell.Column].Offset + ColumnOffset, Worksheet.Rows[Cell.Row].Offset + RowOffset + amount);
					ActualHeight = Math.Max(0, height - amount);
					break;
				case Dock.Right:
					ActualWidth = Math.Max(0, ActualWidth + amount);
					break;
				default:
					ActualHeight = Math.Max(0, ActualHeight + amount);
					break;
			}
			OnPlacementChanged();
		}

		/// <summary>
		/// Puts the top-left corner at a point of the sheet; the size follows the anchoring.
		/// </summary>
		private void MoveTo(double x, double y)
		{
			int column = Worksheet.Columns.GetIndexForOffset(Math.Max(0, x));
			int row = Worksheet.Rows.GetIndexForOffset(Math.Max(0, y));
			Cell = new CellAddress(row, column);
			ColumnOffset = Math.Max(0, x) - Worksheet.Columns.GetOffset(column);
			RowOffset = Math.Max(0, y) - Worksheet.Rows.GetOffset(row);
		}

		/// <summary>
		/// Tells with an empty name, after a drag, that the cell, the offsets and the size may all
		/// have changed, so the views placing the drawing follow.
		/// </summary>
		private void OnPlacementChanged()
		{
			notifyPropertyChanged(string.Empty);
		}
	}
}
