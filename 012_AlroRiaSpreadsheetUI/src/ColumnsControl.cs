/*
 * Provides the column-header strip of a spreadsheet view, adding column geometry and column
 * actions to the behaviour of DimensionsControl. GetRect turns a column's worksheet offset into a
 * local rectangle measured from the column at Fragment.Left. GetHit uses that rectangle to tell a
 * header body from a resizable border. Dragging a border changes one column's width, and on
 * release that width is copied to the selection when the selection contains the column.
 * Double-clicking a border auto-fits columns inside one undo unit, and a click selects, merges or
 * feeds a formula reference.
 */
namespace AlroRia.Spreadsheet.UI {
	using AlroRia.Media;
	using AlroRia.Spreadsheet.UI.Internals;
	using AlroRia.Spreadsheet.UI.Internals.Resources;
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.Contracts;
	using System.Globalization;
	using System.Linq;
	using System.Windows;
	using System.Windows.Input;
	using System.Windows.Media;

	internal class ColumnsControl : DimensionsControl {
		static ColumnsControl() {
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ColumnsControl), new FrameworkPropertyMetadata(typeof(ColumnsControl)));
		}

		protected override Size MeasureOverride(Size constraint) {
			IEnumerable<Column> columns = Columns;
			if (columns == null) return new Size();
			// The height is the sample text's height plus 6 pixels of padding. The width is the
			// sum of all column widths.
			FormattedText text = new FormattedText("ABCDE123", CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, GetTypeFace(), FontSize, Brushes.Black);
			return new Size(columns.Sum(c => c.ActualWidth), text.Height + 6);
		}

		protected override void DragDimension(Dimension borderDimension, Vector vector) {
			Column column = (Column)borderDimension;
			// Adds the horizontal drag delta to the current width. For example, a width of 64
			// dragged by -10 becomes 54.
			column.Width = column.ActualWidth + vector.X;
		}

		protected override void OnMouseDimension(Dimension dimension) {
			var column = (Column)dimension;
			Contract.Assert(column != null);
			Cell workingActiveCell = SpreadsheetElement.GetWorkingActiveCell(this);
			// Adds the offset of the first visible column to the pointer's X, which converts the
			// local position into a worksheet-wide offset before the index lookup.
			int newIndex = column.Worksheet.Columns.GetIndexForOffset(Mouse.GetPosition(Mouse.Captured).X + Fragment.Worksheet.Columns[Fragment.Left].Offset);
			// Clamps a negative index, so the range never starts before the first column.
			newIndex = Math.Max(newIndex, 0);
			Column destination = column.Worksheet.Columns[newIndex];
			Range workingSelection = SpreadsheetElement.GetWorkingSelection(this);
			var compositeRange = workingSelection as CompositeRange;
			// For a composite selection, only the last part is replaced by the new column span, so
			// earlier parts are kept.
			if (compositeRange != null) SpreadsheetElement.SetCurrentRangeForRoot(this, CompositeRange.CreateWithLast(compositeRange, new FullColumnRange(column, destination)), workingActiveCell);
			else {
				SpreadsheetElement.SetCurrentRangeForRoot(this, new FullColumnRange(column, destination), workingActiveCell);
				column.Worksheet.GetPaneFor(column.Worksheet[0, destination.Index]).EnsureVisible(new CellAddress(0, destination.Index));
			}
		}

		protected override void OnMouseDoubleClick(MouseButtonEventArgs e) {
			if (IsEmpty) return;
			Point point = e.MouseDevice.GetPosition(this);
			DimensionHit hit = GetHit(point);
			if (hit == null) return;
			// A non-null border dimension means the pointer was on a border rather than a header
			// body, and only that case auto-fits.
			var hitColumn = (Column)hit.BorderDimesion;
			if (hitColumn != null) {
				// Groups every auto-fit into one undo unit, so a single undo restores all the
				// widths.
				using (UndoUnitScope group = hitColumn.Worksheet.Workbook.CreateUndoScope(UIStringTable.AutoFitColumnWidth)) {
					foreach (var column in getColumns(hitColumn)) column.AutoFit();
				}
			}
		}

		/// <summary>
		/// When the column lies inside a full-column selection, every selected column is returned.
		/// Otherwise only the column itself is returned.
		/// </summary>
		private static IEnumerable<Column> getColumns(Column column) {
			var selection = column.Worksheet.Selection as FullColumnRange;
			if (selection == null || !selection.Contains(column)) {
				yield return column;
				yield break;
			}
			foreach (Column c in selection.GetColumns()) yield return c;
		}

		protected override Rect GetRect(Dimension dimension) {
			var column = (Column)dimension;
			// X is relative to the first visible column. For example, an offset of 300 with that
			// column at 200 gives x = 100.
			return new Rect(new Point(column.Offset - column.Worksheet.Columns[Fragment.Left].Offset, 0), new Size(column.ActualWidth, ActualHeight));
		}

		protected override DimensionHit GetHit(Point position) {
			Dimension dimension = GetItemAt(position);
			if (dimension == null) return null;
			Rect rect = GetRect(dimension);
			// Each edge has a 3-pixel zone. The right zone selects this column's border, and the
			// left zone selects the previous column's border. Column 0 has no left neighbour, so
			// its left zone counts as body.
			if (position.X >= rect.Right - 3) {
				return new DimensionHit(null, dimension);
			}
			else if (position.X <= rect.Left + 3) {
				if (dimension.Index == 0) return new DimensionHit(dimension, null);
				dimension = dimension.Worksheet.Columns[dimension.Index - 1];
				return new DimensionHit(null, dimension);
			}
			else return new DimensionHit(dimension, null);
		}

		protected override void FinishDragDimension(Dimension borderDimension) {
			var column = (Column)borderDimension;
			// When the selection doesn't contain the dragged column, only that column keeps its
			// new width.
			if (!borderDimension.Worksheet.Selection.ContainsColumn(column)) return;
			borderDimension.Worksheet.Selection.SetColumnsWidth(column.ActualWidth);
		}

		protected override void SelectDimension(Dimension d, MouseButton argsChangedButton) {
			var column = (Column)d;
			MergeType type = GetMergeType();
			switch (type) {
				case MergeType.Add:
					Range range = SpreadsheetElement.GetWorkingSelection(this).MergeColumn(column, type);
					SpreadsheetElement.SetCurrentRangeForRoot(this, range, range.FirstCell);
					break;
				case MergeType.Subtract:
					range = SpreadsheetElement.GetWorkingSelection(this).MergeColumn(column, type);
					SpreadsheetElement.SetCurrentRangeForRoot(this, range, range.FirstCell);
					CaptureDimension(d);
					break;
				default:
					var columnSelection = column.Worksheet.Selection as FullColumnRange;
					// A right-click inside an existing column selection leaves the selection
					// unchanged. When a cell being edited accepts point references, a left click
					// inserts a column reference without capturing, and a right click does
					// nothing. Otherwise the whole column is selected, with its first cell active.
					if ((argsChangedButton != MouseButton.Right || columnSelection == null || !columnSelection.Contains(column))) {
						EditedCell editCell = EditionElement.GetEditedCell(this);
						if (editCell != null && editCell.AcceptsPoint) {
							if (argsChangedButton == MouseButton.Right) return;
							editCell._wantsCapture = true;
							editCell.Formula.ActivateColumnReference(column);
							break;
						}
						else SpreadsheetElement.SetCurrentRangeForRoot(this, new FullColumnRange(column), column[0]);
					}
					CaptureDimension(d);
					break;
			}
		}

		protected override void OnQueryCursor(QueryCursorEventArgs e) {
			if (IsEmpty) return;
			Point position = e.MouseDevice.GetPosition(this);
			DimensionHit hit = GetHit(position);
			if (hit == null) return;
			// A body hit shows the down arrow, and a border hit shows the resize cursor.
			if (hit.Dimension != null) e.Cursor = OfficeCursors.ArrowDown;
			else e.Cursor = OfficeCursors.SizeWE;
		}

		/// <summary>
		/// Null when ItemsSource isn't a column sequence, in which case MeasureOverride returns an
		/// empty size.
		/// </summary>
		private IEnumerable<Column> Columns {
			get {
				return this.ItemsSource as IEnumerable<Column>;
			}
		}
	}
}
