using System;
using System.Windows;
using System.Windows.Controls;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// The panel of a layer of items over the cells of a pane (its comments, the frames of the
	/// references of the formula edited): the WorksheetGrid that holds the layer places each item
	/// on its cells, by the WorksheetGrid attached properties, as it places its own children. A
	/// plain panel, it takes none of the grid's commands and input.
	/// </summary>
	internal class WorksheetLayerPanel : Panel
	{
		protected override Size MeasureOverride(Size availableSize)
		{
			foreach (UIElement child in InternalChildren)
				child.Measure(availableSize);
			return new Size();
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			var grid = this.GetAncestor<WorksheetGrid>();
			if (grid.Columns == null || grid.Rows == null)
				return finalSize;
			foreach (FrameworkElement child in InternalChildren)
				grid.ArrangeChild(child, finalSize, false);
			return finalSize;
		}

		/// <summary>
		/// The items move when the pane scrolls or changes size, and when rows or columns do.
		/// </summary>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);
			if (e.Property != SpreadsheetElement.WorksheetPaneProperty)
				return;
			var old = (WorksheetPane)e.OldValue;
			var pane = (WorksheetPane)e.NewValue;
			if (old != null)
			{
				old.PropertyChanged -= OnPaneMoved;
				old.Worksheet.LayoutChanged -= OnPaneMoved;
			}
			if (pane != null)
			{
				pane.PropertyChanged += OnPaneMoved;
				pane.Worksheet.LayoutChanged += OnPaneMoved;
			}
		}

		private void OnPaneMoved(object sender, EventArgs e)
		{
			InvalidateArrange();
		}
	}
}
