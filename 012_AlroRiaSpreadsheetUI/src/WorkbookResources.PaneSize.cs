using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
	public partial class WorkbookResources
	{
		/// <summary>
		/// The pane a worksheet grid shows takes the grid's size, when the grid is resized or shows
		/// another sheet, so that the pane knows the rows and columns it shows and where a point
		/// falls.
		/// </summary>
		void OnPaneChanged(object sender, RoutedEventArgs e)
		{
			WorksheetPane pane = SpreadsheetElement.GetWorksheetPane((DependencyObject)sender);
			if (pane == null) return;
			FrameworkElement element = (FrameworkElement)sender;
			pane.Width = element.ActualWidth;
			pane.Height = element.ActualHeight;
		}

		/// <summary>
		/// SizeChanged's handler, bound by name when the pane template is built, so of its exact
		/// signature.
		/// </summary>
		void OnPaneSizeChanged(object sender, SizeChangedEventArgs e)
		{
			OnPaneChanged(sender, e);
		}
	}
}
