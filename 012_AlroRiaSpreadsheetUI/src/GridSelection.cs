/*
 * Copies every selection change on the grid that has a new range into the worksheet's Selection
 * and ActiveCell, keeping the model in step.
 */
using System.Windows;

namespace AlroRia.Spreadsheet.UI {
	internal static class GridSelection {
		public static void EnableCommands(UIElement g) {
			SpreadsheetElement.AddSelectionChanged(g, onSelectionChanged);
		}

		private static void onSelectionChanged(object sender, RangeChangedEventArgs args) {
		    if (args.NewRange == null)
		        return;
            var worksheet = WorksheetHelper.GetWorksheet(sender);
            worksheet.Selection = args.NewRange;
            worksheet.ActiveCell = args.ActiveCell;
		}
	}
}
