using System;
using System.Windows;
using System.Windows.Input;
using AlroRia.UI;
using AlroRia.Spreadsheet.UI.Internals;

namespace AlroRia.Spreadsheet.UI
{

    internal class GridGetData
    {
        #region Commands

        internal static void EnableCommands(UIElement grid)
        {
            grid.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.GetDataFromText, OnGetData, Always));
        }

        /// <summary>
        /// The command is always enabled, even when no worksheet is present.
        /// </summary>
        private static void Always(Object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }

        /// <summary>
        /// When the dialog is cancelled or closed, ShowDialog returns null or false and nothing
        /// happens. After a file is picked, a TextConnection to it hands its rows to the sheet.
        /// </summary>
        private static void OnGetData(Object sender, ExecutedRoutedEventArgs e)
        {
            AlroRia.UI.OpenFileDialog d = new AlroRia.UI.OpenFileDialog();
            if (d.ShowDialog().GetValueOrDefault())
            {
                String text = d.FileName;
                Spreadsheet.Data.TextConnection cn = new Spreadsheet.Data.TextConnection(text);
                WriteRows(SpreadsheetElement.GetWorksheet(sender), cn);
            }
        }

        /// <summary>
        /// Writes the rows of the connection into the worksheet from its active cell on, each
        /// value read as typed text is; a value that can't be set is skipped, as a paste of text
        /// skips it.
        /// </summary>
        internal static void WriteRows(Worksheet worksheet, Spreadsheet.Data.TextConnection connection)
        {
            int row = worksheet.ActiveCell.Row.Index;
            int column = worksheet.ActiveCell.Column.Index;
            using (worksheet.CreateUndoScope("Get Data"))
                foreach (string[] values in connection.GetRows())
                {
                    for (int i = 0; i < values.Length; i++)
                        try
                        {
                            worksheet[row, column + i].LocalizedFormula = values[i];
                        }
                        catch
                        {
                        }
                    row++;
                }
        }
        #endregion
    }
}
