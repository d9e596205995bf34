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
        /// happens. After a file is picked, its name and a new TextConnection are created locally;
        /// neither is used further here.
        /// </summary>
        private static void OnGetData(Object sender, ExecutedRoutedEventArgs e)
        {
            AlroRia.UI.OpenFileDialog d = new AlroRia.UI.OpenFileDialog();
            if (d.ShowDialog().GetValueOrDefault())
            {
                String text = d.FileName;
                Spreadsheet.Data.TextConnection cn = new Spreadsheet.Data.TextConnection();
            }
        }
        #endregion
    }
}
