namespace AlroRia.Spreadsheet.UI {
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Windows;
	using System.Windows.Input;
	using System.Windows.Media;

	/// <summary>
	/// The row headers of a worksheet fragment, as ColumnsControl is its column headers: a press
	/// on a header selects the row and a drag from there the rows up to the mouse, the border
	/// below a header resizes the row, and a double click on it gives the row its default height.
	/// </summary>
	internal class RowsControl : DimensionsControl {
		/// <summary>
		/// Wide enough for the last row's label, so that the headers of panes one above the other
		/// line up.
		/// </summary>
		protected override Size MeasureOverride(Size constraint) {
			IEnumerable<Row> rows = ItemsSource as IEnumerable<Row>;
			if (rows == null) return new Size();
			FormattedText text = new FormattedText((CellAddress.MaxRowIndex + 1).ToString(CultureInfo.CurrentUICulture), CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, GetTypeFace(), FontSize, Brushes.Black);
			return new Size(text.Width + 6, rows.Sum(r => r.ActualHeight));
		}

		/// <summary>
		/// Row heights are in points, 72 to the inch of 96 pixels.
		/// </summary>
		protected override void DragDimension(Dimension borderDimension, Vector vector) {
			Row row = (Row)borderDimension;
			row.Height = System.Math.Max(0, row.ActualHeight + vector.Y) * 72 / 96;
		}

		protected override void FinishDragDimension(Dimension borderDimension) {
		}

		protected override void OnMouseDimension(Dimension dimension) {
			var row = (Row)dimension;
			int newIndex = System.Math.Max(row.Worksheet.Rows.GetIndexForOffset(Mouse.GetPosition(Mouse.Captured).Y + Fragment.Worksheet.Rows[Fragment.Top].Offset), 0);
			Row destination = row.Worksheet.Rows[newIndex];
			SpreadsheetElement.SetCurrentRangeForRoot(this, new FullRowRange(row, destination), SpreadsheetElement.GetWorkingActiveCell(this));
			row.Worksheet.GetPaneFor(row.Worksheet[destination.Index, 0]).EnsureVisible(new CellAddress(destination.Index, 0));
		}

		protected override void OnMouseDoubleClick(MouseButtonEventArgs e) {
			if (IsEmpty) return;
			DimensionHit hit = GetHit(e.MouseDevice.GetPosition(this));
			if (hit != null && hit.BorderDimesion != null) ((Row)hit.BorderDimesion).AutoFit();
		}

		protected override Rect GetRect(Dimension dimension) {
			var row = (Row)dimension;
			return new Rect(new Point(0, row.Offset - row.Worksheet.Rows[Fragment.Top].Offset), new Size(ActualWidth, row.ActualHeight));
		}

		/// <summary>
		/// Within 3 pixels of the bottom edge the hit is this row's border, near the top edge the
		/// previous row's; the first row has no border above it.
		/// </summary>
		protected override DimensionHit GetHit(Point position) {
			Dimension dimension = GetItemAt(position);
			if (dimension == null) return null;
			Rect rect = GetRect(dimension);
			if (position.Y >= rect.Bottom - 3) return new DimensionHit(null, dimension);
			if (position.Y <= rect.Top + 3 && dimension.Index > 0) return new DimensionHit(null, dimension.Worksheet.Rows[dimension.Index - 1]);
			return new DimensionHit(dimension, null);
		}

		/// <summary>
		/// A right click on a row already in the row selection keeps that selection, for the
		/// rows' context menu.
		/// </summary>
		protected override void SelectDimension(Dimension d, MouseButton changedButton) {
			var row = (Row)d;
			var rowSelection = row.Worksheet.Selection as FullRowRange;
			if (changedButton != MouseButton.Right || rowSelection == null || !rowSelection.Contains(row[0]))
				SpreadsheetElement.SetCurrentRangeForRoot(this, new FullRowRange(row), row[0]);
			CaptureDimension(d);
		}

		protected override void OnQueryCursor(QueryCursorEventArgs e) {
			if (IsEmpty) return;
			DimensionHit hit = GetHit(e.MouseDevice.GetPosition(this));
			if (hit != null && hit.BorderDimesion != null) e.Cursor = Cursors.SizeNS;
		}
	}
}
