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
			Worksheet worksheet = SpreadsheetElement.GetWorksheet(sender);
			if (worksheet == null) return;
			FrameworkElement element = (FrameworkElement)sender;
			worksheet.ScrollPane.Width = element.ActualWidth;
			worksheet.ScrollPane.Height = element.ActualHeight;
		}
	}
}
