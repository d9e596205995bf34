/*
 * Implements the Group and Ungroup commands on a grid element. Each handler turns the current
 * selection into a whole-row or whole-column range. If the selection is not already one, a dialog
 * asks the user to choose rows or columns. The worksheet then groups or ungroups from the first
 * row or column up to the one just after the last, which is used as the end boundary. If no full
 * range results, the handler returns without marking the event handled.
 */
namespace AlroRia.Spreadsheet.UI
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using AlroRia.Spreadsheet.UI.Internals.Resources;
    using AlroRia.UI;

    class GridGrouping
    {
        internal static void EnableCommands(UIElement grid)
        {
            grid.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.Group, OnGroup));
            grid.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.Ungroup, OnUngroup));
        }

        /// <summary>
        /// For a row selection whose last row has Index 4, the end passed to GroupRows is Rows[5],
        /// the row after the selection.
        /// </summary>
        private static void OnGroup(object sender, ExecutedRoutedEventArgs e)
        {
            Worksheet worksheet = SpreadsheetElement.GetWorksheet(sender);
            FullRange range = GetFullRange(worksheet.Selection);

            if (range == null)
                return;

            if (range is FullRowRange)
            {
                FullRowRange fullRowRange = (FullRowRange)range;
                Row firstAfter = worksheet.Rows[fullRowRange.LastRow.Index + 1];
                worksheet.GroupRows(fullRowRange.FirstRow, firstAfter);
            }
            else if (range is FullColumnRange)
            {
                FullColumnRange fullColumnRange = (FullColumnRange)range;
                Column firstAfter = worksheet.Columns[fullColumnRange.LastColumn.Index + 1];
                worksheet.GroupColumns(fullColumnRange.FirstColumn, firstAfter);
            }
            else
            {
                // FullRange subtypes other than rows or columns are rejected.
                throw new NotSupportedException();
            }

            e.Handled = true;
        }

        /// <summary>
        /// Mirrors OnGroup, passing the same first and just-after boundaries to the ungroup
        /// methods.
        /// </summary>
        private static void OnUngroup(object sender, ExecutedRoutedEventArgs e)
        {
            Worksheet worksheet = SpreadsheetElement.GetWorksheet(sender);
            FullRange range = GetFullRange(worksheet.Selection);

            if (range == null)
                return;

            if (range is FullRowRange)
            {
                FullRowRange fullRowRange = (FullRowRange)range;
                Row firstAfter = worksheet.Rows[fullRowRange.LastRow.Index + 1];
                worksheet.UngroupRows(fullRowRange.FirstRow, firstAfter);
            }
            else if (range is FullColumnRange)
            {
                FullColumnRange fullColumnRange = (FullColumnRange)range;
                Column firstAfter = worksheet.Columns[fullColumnRange.LastColumn.Index + 1];
                worksheet.UngroupColumns(fullColumnRange.FirstColumn, firstAfter);
            }
            else
            {
                throw new NotSupportedException();
            }

            e.Handled = true;
        }

        /// <summary>
        /// Returns the selection unchanged if it already covers whole rows or columns. Otherwise
        /// the result is set only inside the ShowDialog callback, so null is returned if the
        /// callback does not run or neither option is checked.
        /// </summary>
        private static FullRange GetFullRange(Range range)
        {
            if (range is FullRange)
                return (FullRange)range;

            FullRange result = null;
            RowOrColumnControl control = new RowOrColumnControl();
            var cc  = new OKCancelUserControl { Content = {Content = control }};
            WindowServices.ShowDialog(cc, UIStringTable.Group, null, o =>
                  {
                      if (control.Rows.IsChecked.GetValueOrDefault())
                          result = range.ToFullRowRange();

                      // If both options are checked, this second assignment wins and the selection
                      // becomes a full-column range.
                      if (control.Columns.IsChecked.GetValueOrDefault())
                          result = range.ToFullColumnRange();
                  }, o => false);

            return result;
        }
    }
}
