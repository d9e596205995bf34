/*
 * Abstract WPF element that draws over the cells of a worksheet pane and keeps itself redrawn as
 * that pane changes. When the pane property changes, it moves its change handlers from the old
 * pane's rows, columns, pane and worksheet layout onto the new one, then invalidates. Every later
 * notification funnels into InvalidateSelf, and row or column item changes do so only when the
 * subclass's IsRenderProperty accepts the property name. The rect and point helpers turn
 * cumulative row and column offsets into pixel geometry, either relative to the pane's top-left
 * cell or from the worksheet origin.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Windows;
using AlroRia.Drawing;
using AlroRia.Drawing.UI;

namespace AlroRia.Spreadsheet.UI.Internals
{
	public abstract class CellControl : FrameworkElement
	{
		/// <summary>
		/// Marked AffectsRender, so WPF already re-renders on change; the callback also routes
		/// through OnColorSchemeChanged so subclasses can react.
		/// </summary>
		public static readonly DependencyProperty
		ColorSchemeProperty =
			DependencyProperty.Register("ColorScheme", typeof (ColorScheme), typeof (CellControl),
										new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender,
																		(sender, args) => ((CellControl) sender).
																							OnColorSchemeChanged()));

		/// <summary>
		/// The change callback forwards to OnWorksheetPaneChanged, which rewires every
		/// subscription.
		/// </summary>
		public static readonly DependencyProperty
		WorksheetPaneProperty =
			DependencyProperty.Register("WorksheetPane", typeof (IWorksheetFragment), typeof (CellControl),
										new UIPropertyMetadata(null,
																(d, e) =>
																((CellControl) d).OnWorksheetPaneChanged(d, e)));

		/// <summary>
		/// Consulted by OnCellPropertyChanged; only names for which this returns true cause a
		/// redraw.
		/// </summary>
		protected abstract bool IsRenderProperty(string name);

		/// <summary>
		/// Null while no pane is set; the geometry helpers below dereference it unchecked, so they
		/// need a pane assigned.
		/// </summary>
		public Worksheet Worksheet
		{
			get
			{
				var worksheetPane = WorksheetPane;
				return worksheetPane == null ? null : worksheetPane.Worksheet;
			}
		}

		public ColorScheme ColorScheme
		{
			get { return (ColorScheme) GetValue(ColorSchemeProperty); }
			set { SetValue(ColorSchemeProperty,value);}
		}

		public IWorksheetFragment WorksheetPane
		{
			get { return (IWorksheetFragment) GetValue(WorksheetPaneProperty); }
			set { SetValue(WorksheetPaneProperty, value);}
		}

		internal virtual void OnColorSchemeChanged()
		{
			InvalidateVisual();
		}

		/// <summary>
		/// Lazy: the pane is read when enumeration starts, and nothing is yielded without one.
		/// </summary>
		protected virtual IEnumerable<Cell> GetCells()
		{
			if (WorksheetPane != null)
			{
				foreach (var cell in WorksheetPane.GetCells())
					yield return cell;
			}
		}

		/// <summary>
		/// Offsets are cumulative start positions, so subtracting the offsets of the pane's Left
		/// column and Top row moves the origin to the pane's first cell. col2 and row2 are
		/// exclusive, and the far edge is the start of that next index; e.g. Left offset 100, col1
		/// offset 160, col2 offset 220 gives x from 60 to 120. Only the start indices are asserted.
		/// </summary>
		private Rect getRelativeRect(int col1, int row1, int col2, int row2)
		{
			Contract.Assert(AlroRia.Spreadsheet.Row.ValidIndex(row1));
			Contract.Assert(AlroRia.Spreadsheet.Column.ValidIndex(col1));

			return new Rect(
				new Point(Worksheet.Columns.
				            		GetOffset(col1) - Worksheet.Columns.GetOffset(WorksheetPane.Left),
				          Worksheet.Rows.GetOffset(row1) - Worksheet.Rows.GetOffset(WorksheetPane.Top)),
				new Point(Worksheet.Columns.
				            		GetOffset(col2) - Worksheet.Columns.GetOffset(WorksheetPane.Left),
				          Worksheet.Rows.GetOffset(row2) - Worksheet.Rows.GetOffset(WorksheetPane.Top)));
		}

		/// <summary>
		/// Same corners as getRelativeRect but measured from the worksheet origin, ignoring the
		/// pane's scroll position.
		/// </summary>
		private Rect getAbsoluteRect(int col1, int row1, int col2, int row2)
		{
			Contract.Assert(AlroRia.Spreadsheet.Row.ValidIndex(row1));
			Contract.Assert(AlroRia.Spreadsheet.Column.ValidIndex(col1));

			return new Rect(
				new Point(Worksheet.Columns.
				            		GetOffset(col1),
				          Worksheet.Rows.GetOffset(row1)),
				new Point(Worksheet.Columns.
				            		GetOffset(col2),
				          Worksheet.Rows.GetOffset(row2)));
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="address"></param>
		/// <returns></returns>
		internal Point GetRelativeLocation(CellAddress address)
		{
			// Top-left corner of the addressed cell in pane coordinates.
			return new Point(Worksheet.Columns.GetOffset(address.Column) - Worksheet.Columns.GetOffset(WorksheetPane.Left),
			                 Worksheet.Rows.GetOffset(address.Row) - Worksheet.Rows.GetOffset(WorksheetPane.Top));
		}

		internal Point GetAbsoluteLocation(CellAddress address)
		{
			return new Point(Worksheet.Columns.GetOffset(address.Column),
			                 Worksheet.Rows.GetOffset(address.Row));
		}

		internal Rect GetRelativeRect(Cell c)
		{
			// Spans push the far corner out, so a ColumnSpan of 2 ends the rect at the start of
			// the column two past the cell's own.
			return getRelativeRect(c.Column.Index, c.Row.Index, c.Column.Index + c.ColumnSpan, c.Row.Index + c.RowSpan);
		}

		protected Rect GetRect(CellAddress c)
		{
			// One cell wide and high: end indices are start plus one.
			return getRelativeRect(c.Column, c.Row, c.Column + 1, c.Row + 1);
		}

		protected Rect GetRect(Column column)
		{
			// A column band that runs from y 0 down the control's full ActualHeight.
			return new Rect(
				new Point(Worksheet.Columns.
				            		GetOffset(column.Index) - Worksheet.Columns.GetOffset(WorksheetPane.Left), 0),
				new Point(Worksheet.Columns.
				            		GetOffset(column.Index + 1) - Worksheet.Columns.GetOffset(WorksheetPane.Left),
				          ActualHeight));
		}

		protected Rect GetRect(Row row)
		{
			// A row band that runs across the control's full ActualWidth.
			return new Rect(
				new Point(0, Worksheet.Rows.
				             		GetOffset(row.Index) - Worksheet.Rows.GetOffset(WorksheetPane.Top)),
				new Point(ActualWidth, Worksheet.Rows.GetOffset(row.Index + 1) - Worksheet.Rows.GetOffset(WorksheetPane.Top)));
		}

		/// <summary>
		/// Only values that are WorksheetPane instances are wired up or unwired; any other
		/// IWorksheetFragment leaves no subscriptions.
		/// </summary>
		internal virtual void OnWorksheetPaneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var newPane = e.NewValue as WorksheetPane;
			var oldPane = e.OldValue as WorksheetPane;

			if (oldPane != null)
			{
				foreach (var r in oldPane.Rows)
				{
					r.PropertyChanged -= OnCellPropertyChanged;
				}
				foreach (var c in oldPane.Columns)
				{
					c.PropertyChanged -= OnCellPropertyChanged;
				}
				oldPane.PropertyChanged -= onWorksheetViewPropertyChanged;
				oldPane.Worksheet.LayoutChanged -= worksheetLayoutChanged;
			}

			// With no new pane the control keeps no subscriptions and requests no redraw here.
			if (newPane == null) return;
			// The pane takes its size from the control's current rendered size.
			newPane.Width = ActualWidth;
			newPane.Height = ActualHeight;

			newPane.PropertyChanged += onWorksheetViewPropertyChanged;

			// These handlers keep per-item subscriptions in step as rows or columns are added or
			// removed.
			newPane.Rows.CollectionChanged += OnCellCollectionChanged;
			newPane.Columns.CollectionChanged += OnCellCollectionChanged;

			foreach (var c in newPane.Columns)
			{
				c.PropertyChanged += OnCellPropertyChanged;
			}
			foreach (var r in newPane.Rows)
			{
				r.PropertyChanged += OnCellPropertyChanged;
			}
			newPane.Worksheet.LayoutChanged += worksheetLayoutChanged;
			InvalidateSelf(null);
		}

		private void worksheetLayoutChanged(object sender, EventArgs e)
		{
			InvalidateSelf(null);
		}

		protected virtual void OnCellCollectionChanged(object sender, NotifyCollectionChangedEventArgs arg)
		{
			// Any add or remove redraws first; then removed items are detached and added items
			// attached to OnCellPropertyChanged.
			InvalidateSelf(null);

			if (arg.OldItems != null)
			{
				foreach (INotifyPropertyChanged a in arg.OldItems)
				{
					a.PropertyChanged -= OnCellPropertyChanged;
				}
			}

			if (arg.NewItems != null)
			{
				foreach (INotifyPropertyChanged a in arg.NewItems)
				{
					a.PropertyChanged += OnCellPropertyChanged;
				}
			}
		}

		protected virtual void OnCellPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (IsRenderProperty(e.PropertyName))
				InvalidateSelf(null);
		}

		private void onWorksheetViewPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			InvalidateSelf(null);
		}

		/// <summary>
		/// The dimension is ignored here and only matters to overrides; every call in this file
		/// passes null.
		/// </summary>
		internal virtual void InvalidateSelf(Dimension dimension)
		{
			InvalidateVisual();
		}

		internal Rect GetAbsoluteRect(Cell cell)
		{
			// Absolute counterpart of GetRelativeRect, with spans handled the same way.
			return getAbsoluteRect(cell.Column.Index, cell.Row.Index, cell.Column.Index + cell.ColumnSpan,
			                       cell.Row.Index + cell.RowSpan);
		}
	}
}
