/*
 * Binds the page setup commands and Print to the grid, and each one is enabled only while a
 * worksheet resolves from the sender. The margin, paper size and orientation handlers write the
 * command parameter straight into the worksheet's page settings. The print area handlers keep a
 * workbook defined name in step with the selection. Printing reads those same settings, so what
 * the setters store decides the paper size, margins and scale of the printed pages.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using AlroRia.UI;
using AlroRia.Spreadsheet.UI.Internals;

namespace AlroRia.Spreadsheet.UI
{

    internal class GridPageSetup
    {
        #region Commands

        internal static void EnableCommands(UIElement grid)
        {
            grid.CommandBindings.Add(new CommandBinding(AlroRia.UI.ViewCommands.SetPageMargin, onSetPageMargin, onHasWorksheet));
            grid.CommandBindings.Add(new CommandBinding(AlroRia.UI.ViewCommands.SetPaperSize, onSetPaperSize, onHasWorksheet));
            grid.CommandBindings.Add(new CommandBinding(AlroRia.UI.ViewCommands.SetOrientation, onSetOrientation, onHasWorksheet));
            grid.CommandBindings.Add(new CommandBinding(AlroRia.Spreadsheet.SpreadsheetCommands.SetPrintArea, onSetPrintArea, onHasWorksheet));
            grid.CommandBindings.Add(new CommandBinding(AlroRia.Spreadsheet.SpreadsheetCommands.ClearPrintArea, onClearPrintArea, onHasWorksheet));
            grid.CommandBindings.Add(new CommandBinding(ApplicationCommands.Print, onPrint, onHasWorksheet));
        }

        /// <summary>
        /// Prints the worksheet on the printer the print dialog chooses, one sheet of paper for each
        /// page WorksheetPaginator cuts: the page's cell fills, borders and text, at the top-left margins
        /// and at the page setup's scale.
        /// </summary>
        private static void onPrint(Object sender, ExecutedRoutedEventArgs e)
        {
            Worksheet worksheet = getWorksheet(sender);
            // Marked handled before the dialog opens, so a cancelled print still stops the command
            // from routing further.
            e.Handled = true;
            var dialog = new PrintDialog();
            if (dialog.ShowDialog() != true)
                return;
            // Paper size and orientation together give the page size, so each FixedPage has the
            // size of the paper that was set.
            Size paper = PaperSizeToSizeConverter.GetSize(worksheet.PageSetup.PaperSize, worksheet.PageSetup.Orientation);
            PageMargins margins = worksheet.PageMargins;
            // Scale is a percentage: 75 gives 0.75, applied to both axes of each page's cell
            // control.
            double scale = worksheet.PageSetup.Scale / 100.0;
            var document = new FixedDocument();
            var controls = new List<CellControl>();
            foreach (WorksheetPage page in WorksheetPaginator.GetPaginator(worksheet).GetPages())
            {
                // DesiredWidth and DesiredHeight are nullable, and .Value throws if a page has
                // none. The LayoutTransform scales the control's layout size, so the scaled size
                // is what gets placed on the page.
                var cells = new CellTextControl { WorksheetPane = page, ShowGridLines = false, Width = page.DesiredWidth.Value, Height = page.DesiredHeight.Value, LayoutTransform = new ScaleTransform(scale, scale) };
                controls.Add(cells);
                FixedPage.SetLeft(cells, margins.Left);
                // The header margin is added to the top margin, so with Header 0.3 and Top 0.75
                // the cells start 1.05 units down the page.
                FixedPage.SetTop(cells, margins.Header + margins.Top);
                var fixedPage = new FixedPage { Width = paper.Width, Height = paper.Height };
                fixedPage.Children.Add(cells);
                document.Pages.Add(new PageContent { Child = fixedPage });
            }
            // The worksheet name is the description given for the print job.
            dialog.PrintDocument(document.DocumentPaginator, worksheet.Name);
            // The controls stop following the worksheet's changes.
            foreach (CellControl control in controls)
                control.WorksheetPane = null;
        }

        private static void onClearPrintArea(Object sender, ExecutedRoutedEventArgs e)
        {
            Worksheet worksheet = getWorksheet(sender);
            worksheet.Workbook.RemoveDefinedName("_xlnm .Print_Area");
        }

        private static void onSetPrintArea(Object sender, ExecutedRoutedEventArgs e)
        {
            Worksheet worksheet = getWorksheet(sender);
            // The old name is removed before DefineName, so setting the area again starts with no
            // entry under that name. The selection's full label becomes the new definition.
            worksheet.Workbook.RemoveDefinedName("_xlnm .Print_Area");
            worksheet.Workbook.DefineName("_xlnm .Print_Area", worksheet.Selection.FullLabel);
        }

        private static void onSetOrientation(Object sender, ExecutedRoutedEventArgs e)
        {
            Worksheet worksheet = getWorksheet(sender);
            // The parameter must be a Core.Orientation; any other type throws InvalidCastException
            // before anything is assigned.
            worksheet.PageSetup.Orientation = (Core.Orientation)e.Parameter;
            e.Handled = true;
        }

        private static void onSetPageMargin(Object sender, ExecutedRoutedEventArgs e)
        {
            Worksheet worksheet = getWorksheet(sender);
            // The same cast rule applies here: the parameter must be a PageMargins, and it
            // replaces all margins at once.
            worksheet.PageMargins = (PageMargins)e.Parameter;
            e.Handled = true;
        }

        private static void onSetPaperSize(Object sender, ExecutedRoutedEventArgs e)
        {
            Worksheet worksheet = getWorksheet(sender);
            worksheet.PageSetup.PaperSize = (Core.PaperSize)e.Parameter;
            e.Handled = true;
        }

        private static void onHasWorksheet(Object sender, CanExecuteRoutedEventArgs args)
        {
            // All six bindings above share this check, so they are all disabled while no worksheet
            // resolves.
            args.CanExecute = getWorksheet(sender) != null;
            args.Handled = true;
        }

        static Worksheet getWorksheet(Object sender)
        {
            return SpreadsheetElement.GetWorksheet(sender);
        }
        #endregion
    }
}
