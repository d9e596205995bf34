/*
 * Handles the formula bar's events. Clicking the formula text starts an edit of the active cell in
 * an in-bar CellTextBox. Enter or the check button commits that edit, and Escape or the cross
 * button drops it. Either way the edited cell is cleared and focus goes back to the active pane's
 * grid. Return in the plain formula TextBox commits its text at once and moves the active cell.
 * Each handler takes its Worksheet from the sender's DataContext.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace AlroRia.Spreadsheet.UI.Internals {
    public partial class FormulaBarResources : ResourceDictionary {
        public FormulaBarResources() {
            InitializeComponent();
        }

        //Loaded from XAML
        void onCancel(object sender, RoutedEventArgs e) {
            // Setting the edited cell to null ends the edit without committing anything.
            EditionElement.SetEditedCellFor(sender, null);
            focusGrid(sender);
        }

        void onEnter(object sender, RoutedEventArgs e) {
            var worksheet = (Worksheet)((FrameworkElement)sender).DataContext;
            var editedCell = EditionElement.GetEditedCell((DependencyObject)sender);
            // The edit stays open so the user can correct the formula.
            if (editedCell.HasError) {
                MessageBox.Show(Resources.UIStringTable.FormulaHasErrors);
                return;
            }
            // The formula is committed first, as the in-cell editor commits it (checked by the cell's
            // validation; a circular reference is told in a message), and then clearing the edited
            // cell ends the edit.
            EditedCellResources.StopEditing(CommitType.Formula, editedCell);
            EditionElement.SetEditedCellFor(sender, null);
            focusGrid(sender);
        }

        /// <summary>
        /// The keyboard goes back to the grid of the worksheet's active pane.
        /// </summary>
        static void focusGrid(object sender) {
            var worksheet = (Worksheet)((FrameworkElement)sender).DataContext;
            var root = (Visual)EditionElement.GetEditorRoot((DependencyObject)sender);
            // Only the grid showing the worksheet's active pane is chosen; if none is found under
            // the editor root, focus is left where it is.
            var grid = AlroRia.UI.WindowServices.GetDescendants(root).OfType<WorksheetGrid>().FirstOrDefault(g => SpreadsheetElement.GetWorksheetPane(g) == worksheet.ActivePane);
            if (grid != null)
                grid.Focus();
        }

        void onInsertFunction(object sender, RoutedEventArgs executedRoutedEventArgs) {
            GridFormulaEditing.InsertFunction(sender, null);
        }

        void onFormulaKeyDown(object sender, KeyEventArgs args) {
            if (args.Key == System.Windows.Input.Key.Return) {
                string text  = ((TextBox)sender).Text;
                var worksheet = (Worksheet)((FrameworkElement)sender).DataContext;
                // The EditedCell has no view model context and commits the TextBox text straight
                // to the active cell, bypassing the in-bar editor.
                new EditedCell(null, worksheet.ActiveCell, text, EditionMode.Edit).Commit(text);
                // With no selection or a single cell, the active cell moves down and the selection
                // collapses onto it: B2 becomes B3, selected alone. A larger selection is kept and
                // the active cell steps to the next cell inside it.
                if (worksheet.Selection == null || worksheet.Selection.RowSpan * worksheet.Selection.ColumnSpan == 1) {
                    worksheet.ActiveCell = worksheet.ActiveCell.GetNeighbor(NavigationDirection.Below);
                    worksheet.Selection = new SingleCellRange(worksheet, worksheet.ActiveCell.Address);
                } else {
                    worksheet.ActiveCell = worksheet.Selection.GetNextCell(worksheet.ActiveCell);
                }
                args.Handled = true;

                // Focus then moves on from whatever holds the keyboard to the next element in tab
                // order.
                var tb = Keyboard.FocusedElement as FrameworkElement;
                if (tb == null) return;
                tb.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        void onFormulaMouseDown(object sender, MouseButtonEventArgs args) {
            var cellContent = (FrameworkElement)sender;
            var worksheet = (Worksheet)cellContent.DataContext;
            // On a protected cell a message is shown and the click is consumed, so no edit starts.
            if (!worksheet.ActiveCell.CanBeEdited) {
                System.Windows.MessageBox.Show(Resources.UIStringTable.Protected);
                args.Handled = true;
                return;
            }
            
            var context = WorksheetHelper.GetWorksheetViewModel(cellContent);
            // The edit starts from the active cell's current text.
            EditionElement.SetEditedCellFor(sender, new EditedCell(context, worksheet.ActiveCell,
                GridEditing.GetActiveText(worksheet), EditionMode.Edit));

            //redirect focus
            var tag = (ContentControl)cellContent.Tag;
            // The Tag's first visual child must be a ContentPresenter with its template applied,
            // or editedCellTB cannot be found.
            var presenter = VisualTreeHelper.GetChild(tag, 0) as ContentPresenter;
            var tb = (CellTextBox)presenter.ContentTemplate.FindName("editedCellTB", presenter);
            tb.Focus();
            // A new left-button MouseDown is raised on the focused text box, so the click that
            // started the edit also reaches the editor.
            var newArgs = new MouseButtonEventArgs(args.MouseDevice, args.Timestamp, MouseButton.Left);
            newArgs.RoutedEvent = Control.MouseDownEvent;
            tb.RaiseEvent(newArgs);
            args.Handled = true;
        }

        /// <summary>
        /// Enter and Escape in the editor commit and cancel, as the check and cross buttons do.
        /// </summary>
        void onEditorKeyDown(object sender, KeyEventArgs args) {
            if (args.Key == Key.Return) {
                onEnter(sender, args);
                args.Handled = true;
            } else if (args.Key == Key.Escape) {
                onCancel(sender, args);
                args.Handled = true;
            }
        }

        /// <summary>
        /// The formula box follows the contents of its worksheet's cells as well as the active
        /// cell: a change of a cell reads the active cell's text again.
        /// </summary>
        void onFormulaInitialized(object sender, EventArgs args) {
            var tb = (TextBox)sender;
            // UpdateTarget reads the bound text again from its source.
            EventHandler refresh = delegate { tb.GetBindingExpression(TextBox.TextProperty).UpdateTarget(); };
            // The handler is moved from the old worksheet to the new one, so only the current
            // worksheet's cell changes refresh the box.
            tb.DataContextChanged += (s, e) => {
                var old = e.OldValue as Worksheet;
                if (old != null)
                    old.CellContentChanged -= refresh;
                var worksheet = e.NewValue as Worksheet;
                if (worksheet != null)
                    worksheet.CellContentChanged += refresh;
            };
        }

        void onAlways(object sender, CanExecuteRoutedEventArgs args) {
            // Marking it handled stops the CanExecute query from routing further, so the bound
            // commands stay enabled.
            args.CanExecute = true;
            args.Handled = true;
        }
    }
}
