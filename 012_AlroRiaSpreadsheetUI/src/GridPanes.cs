/*
 * Binds the grid's pane-layout commands to the worksheet's FreezePanes and SplitPanes. Freezing
 * and toggling a split place the panes from the active cell through SplitWorksheet. Freeze Top Row
 * and Freeze First Column always fix one row or one column, and Unfreeze passes null for both.
 * Freeze is offered only when there is no pane or it is unfrozen, and Unfreeze only when a pane
 * exists in any other state. The other three commands are always available.
 */
using System.Windows;
using System.Windows.Input;

namespace AlroRia.Spreadsheet.UI {
    internal static class GridPanes {

        internal static void EnableCommands(UIElement grid) {
            grid.CommandBindings.Add(new CommandBinding(WorksheetLayoutCommands.FreezePanes, OnFreezePanes, OnCanFreeze));
            grid.CommandBindings.Add(new CommandBinding(WorksheetLayoutCommands.UnfreezePanes, OnUnfreezePanes, OnCanUnfreeze));
            grid.CommandBindings.Add(new CommandBinding(WorksheetLayoutCommands.FreezeFirstColumn, OnFreezeFirstColumn, WorksheetHelper.OnAlways));
            grid.CommandBindings.Add(new CommandBinding(WorksheetLayoutCommands.FreezeTopRow, OnFreezeTopRow, WorksheetHelper.OnAlways));
            grid.CommandBindings.Add(new CommandBinding(WorksheetLayoutCommands.ToggleSplitPanes, OnToggleSplitPanes, WorksheetHelper.OnAlways));
        }

        private static void OnCanFreeze(object sender, CanExecuteRoutedEventArgs args) {
            var grid = (WorksheetGrid)sender;
            var sheet = SpreadsheetElement.GetWorksheet(grid);
            // With no worksheet, CanExecute keeps its default of false and the event stays
            // unhandled.
            if (sheet == null) return;
            args.CanExecute = sheet.View.Pane == null || sheet.View.Pane.State == PaneState.Unfrozen;
            args.Handled = true;
        }
        private static void OnCanUnfreeze(object sender, CanExecuteRoutedEventArgs args) {
            var grid = (WorksheetGrid)sender;
            var sheet = SpreadsheetElement.GetWorksheet(grid);
            if (sheet == null) return;
            args.CanExecute = sheet.View.Pane != null && sheet.View.Pane.State != PaneState.Unfrozen;
            args.Handled = true;
        }
        private static void OnToggleSplitPanes(object sender, ExecutedRoutedEventArgs args) {
            var grid = (WorksheetGrid)sender;
            var sheet = SpreadsheetElement.GetWorksheet(grid);

            // Having no pane or a frozen one leads to a split at the active cell. An existing
            // split is replaced by calling SplitPanes with no row and no column.
            if (sheet.View.Pane == null || sheet.View.Pane.State == PaneState.Frozen) {
                SplitWorksheet(sheet, PaneState.Unfrozen);
            }
            else {
                sheet.SplitPanes(null, null);
            }
        }
        private static void OnFreezeTopRow(object sender, ExecutedRoutedEventArgs args) {
            var grid = (WorksheetGrid)sender;
            var sheet = SpreadsheetElement.GetWorksheet(grid);
            sheet.FreezePanes(1, null);
            // The grid is re-measured so the frozen row shows at once. The same happens for the
            // first column below.
            grid.InvalidateMeasure();
        }
        private static void OnFreezeFirstColumn(object sender, ExecutedRoutedEventArgs args) {
            var grid = (WorksheetGrid)sender;
            var sheet = SpreadsheetElement.GetWorksheet(grid);
            sheet.FreezePanes(null, 1);
            grid.InvalidateMeasure();
        }
        private static void OnFreezePanes(object sender, ExecutedRoutedEventArgs args) {
            var sheet = SpreadsheetElement.GetWorksheet(sender);
            SplitWorksheet(sheet, PaneState.Frozen);
            args.Handled = true;
        }
        private static void SplitWorksheet(AlroRia.Spreadsheet.Worksheet ws, PaneState state) {
            var row = ws.ActiveCell.Row.Index as int?;
            // An active cell in the first row or column would give a split at 0, so 5 is used
            // instead. With A1 active, the split falls at row 5, column 5.
            if (row == 0 && 0 == ws.ActiveCell.Row.Index) row = 5;

            var column = ws.ActiveCell.Column.Index as int?;
            if (column == 0 && 0 == ws.ActiveCell.Column.Index) column = 5;

            // A full-column selection splits only by column, and a full-row selection only by row.
            if (ws.Selection is FullColumnRange) row = null;
            if (ws.Selection is FullRowRange) column = null;

            if (state == PaneState.Unfrozen)
                ws.SplitPanes(row, column);
            else {
                ws.FreezePanes(row, column);
            }
        }

        private static void OnUnfreezePanes(object sender, ExecutedRoutedEventArgs args) {
            var sheet = SpreadsheetElement.GetWorksheet(sender);
            sheet.FreezePanes(null, null);
            args.Handled = true;
        }
    }
}
