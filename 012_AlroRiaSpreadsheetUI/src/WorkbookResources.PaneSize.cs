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
			FrameworkElement element = (FrameworkElement)sender;
			WorksheetPane pane = SpreadsheetElement.GetWorksheetPane(element);
			if (pane == null) return;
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
