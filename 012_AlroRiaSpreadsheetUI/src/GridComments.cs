/*
 * Registers the comment commands on a grid and tracks which cell the mouse is over. The CanExecute
 * handlers look at the non-empty cells of the selection: edit and delete need one commented cell,
 * and a new comment needs a cell without one. Previous and next build a list of commented cells
 * sorted by row and then column, put the active cell in it, find it by binary search and move to
 * its neighbour, wrapping at either end. A new comment is created at once, but its editor is
 * opened only after a one-second timer, by walking the grid's template down to the comment's
 * element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.UI.Internals;
using AlroRia.Spreadsheet.UI.Internals.Resources;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Has no state of its own; every handler gets the worksheet from the sender each time it runs.
    /// </summary>
    internal static class GridComments
    {
        internal static void EnableCommands(UIElement grid)
        {
            grid.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.NewComment, OnNewComment, OnHasNoComment));
            grid.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.EditComment, OnEditComment, OnHasComment));
            grid.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.DeleteComment, OnDeleteComment, OnHasComment));
            grid.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.PreviousComment, OnPreviousComment, OnAlways));
            grid.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.NextComment, OnNextComment, OnAlways));
            grid.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.ToggleCommentVisibility, OnToggleCommentVisibility, OnAlways));
            grid.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.ToggleAllCommentsVisibility, OnToggleAllCommentVisibility, OnAlways));
            // The hover cell is stored on the grid's parent, and MouseLeave sets it back to null.
            grid.MouseMove += new MouseEventHandler(GridMouseMove);
            grid.MouseLeave += (sender, e) => EditionElement.SetHoverCell(((FrameworkElement)sender).Parent, null);
        }

        static void GridMouseMove(object sender, MouseEventArgs e)
        {
            WorksheetGrid g = (WorksheetGrid)sender;
            var pane = SpreadsheetElement.GetWorksheetPane(sender as DependencyObject);
            if (pane == null)
                return;
            // The mouse position is turned into a cell address, and the worksheet's cell at that
            // address, if there is one, becomes the hover cell.
            var address = g.GetCellAddressFrom(e.GetPosition);
            Cell c = pane.Worksheet.NonVolatileCells.GetItemIfAny(address);
            FrameworkElement fe = (FrameworkElement)g.Parent;
            EditionElement.SetHoverCell(fe, c);
        }

        /// <summary>
        /// Acts on every comment in the worksheet, yet still returns early when there is no
        /// selection.
        /// </summary>
        static void OnToggleAllCommentVisibility(object sender, ExecutedRoutedEventArgs args)
        {
            Worksheet worksheet = GetWorksheet(sender);
            if (worksheet == null || worksheet.Selection == null)
                return;
            bool currentValue = false;
            // A bool parameter sets visibility directly: true gives currentValue false, so every
            // comment becomes visible.
            if (args.Parameter is bool)
            {
                currentValue = !(bool)args.Parameter;
            }
            else
            {
                // With no parameter, the first comment found decides, and every comment gets the
                // opposite of its visibility.
                foreach (Cell c in worksheet.GetCells())
                {
                    Comment comment = c.Comment;
                    if (comment != null)
                    {
                        currentValue = comment.IsVisible;
                        break;
                    }
                }
            }
            foreach (Cell c in worksheet.GetCells())
            {
                Comment comment = c.Comment;
                if (comment != null)
                    comment.IsVisible = !currentValue;
            }
            args.Handled = true;
        }

        /// <summary>
        /// The first commented cell in the selection decides the new state, the opposite of its
        /// visibility, and every commented cell in the selection gets it; with no comments, nothing
        /// changes.
        /// </summary>
        static void OnToggleCommentVisibility(object sender, ExecutedRoutedEventArgs args)
        {
            Worksheet worksheet = GetWorksheet(sender);
            bool? currentValue = null;
            foreach (Cell c in worksheet.Selection.GetNonEmptyCells())
            {
                if (c.Comment != null)
                {
                    currentValue = !c.Comment.IsVisible;
                    break;
                }
            }
            if (currentValue != null)
            {
                foreach (Cell c in worksheet.Selection.GetNonEmptyCells())
                {
                    if (c.Comment != null)
                        c.Comment.IsVisible = (bool)currentValue;
                }
            }
            args.Handled = true;
        }

        static void OnAlways(object sender, CanExecuteRoutedEventArgs args)
        {
            args.CanExecute = true;
        }

        static void OnNextComment(object sender, ExecutedRoutedEventArgs args)
        {
            List<Cell> commentCells = GetCommentCells(sender);
            Worksheet worksheet = GetWorksheet(sender);
            Cell active = worksheet.ActiveCell;
            // The active cell is always in the list, so the search finds it; the list is sorted
            // with the same comparison the search uses.
            int index = commentCells.BinarySearch(active, new MyCellComparer());
            // With commented cells A1 and B7 and an uncommented active cell C3, the list is A1,
            // C3, B7, so index 1 moves to B7, and from the last index it wraps to A1; a list
            // holding only the active cell keeps it.
            worksheet.ActiveCell = (index == commentCells.Count - 1) ? commentCells[0] : commentCells[index + 1];
            args.Handled = true;
        }

        static List<Cell> GetCommentCells(object sender)
        {
            Worksheet worksheet = GetWorksheet(sender);
            Cell active = worksheet.ActiveCell;
            var list = new List<Cell>(worksheet.GetCells().Where(c => c.Comment != null));
            // The active cell is added only when it has no comment, because a commented active
            // cell is already in the list.
            if (active.Comment == null)
                list.Add(active);
            list.Sort((cell1, cell2)=>OnComparison(cell1, cell2));
            return list;
        }

        /// <summary>
        /// Orders cells by row index, then by column index; a cell compared with itself is equal
        /// without reading either index.
        /// </summary>
        static int OnComparison(Cell cell1, Cell cell2)
        {
            if (cell1 == cell2)
                return 0;

            int comp = cell1.Row.Index.CompareTo(cell2.Row.Index);
            if (comp != 0)
                return comp;
            return cell1.Column.Index.CompareTo(cell2.Column.Index);
        }

        static void OnPreviousComment(object sender, ExecutedRoutedEventArgs args)
        {
            List<Cell> commentCells = GetCommentCells(sender);
            Worksheet worksheet = GetWorksheet(sender);
            Cell active = worksheet.ActiveCell;
            int index = commentCells.BinarySearch(active, new MyCellComparer());
            // From the first entry the move wraps to the last one.
            worksheet.ActiveCell = (index == 0) ? commentCells[commentCells.Count - 1] : commentCells[index - 1];
            args.Handled = true;
        }

        class MyCellComparer : IComparer<Cell>
        {
            public int Compare(Cell x, Cell y)
            {
                return GridComments.OnComparison(x, y);
            }
        }

        /// <summary>
        /// CanExecute stays false unless some non-empty selected cell has a comment.
        /// </summary>
        static void OnHasComment(object sender, CanExecuteRoutedEventArgs args)
        {
            Worksheet worksheet = GetWorksheet(sender);
            if (worksheet == null || worksheet.Selection == null)
                return;
            foreach (Cell c in worksheet.Selection.GetNonEmptyCells())
            {
                if (c.Comment != null)
                    args.CanExecute = true;
            }
        }

        /// <summary>
        /// The command is allowed as soon as a non-empty selected cell lacks a comment.
        /// </summary>
        static void OnHasNoComment(object sender, CanExecuteRoutedEventArgs args)
        {
            Worksheet worksheet = GetWorksheet(sender);
            if (worksheet == null || worksheet.Selection == null)
                return;
            args.CanExecute = false;
            int count = 0;
            foreach (Cell c in worksheet.Selection.GetNonEmptyCells())
            {
                if (c.Comment == null)
                {
                    args.CanExecute = true;
                    return;
                }
                count++;
            }
            // When every non-empty cell has a comment, the command is still allowed if some
            // selected cell is empty: three commented cells in a 2x2 selection give 3 < 4.
            args.CanExecute = count < worksheet.Selection.Surface;
        }

        static Worksheet GetWorksheet(object sender)
        {
            return WorksheetHelper.GetWorksheet(sender);
        }

        static void OnNewComment(object sender, ExecutedRoutedEventArgs args)
        {
            // Only a command raised on the grid itself is handled, not one bubbling up from an
            // element inside it.
            if (sender != args.Source)
                return;
            Worksheet worksheet = GetWorksheet(sender);
            if (worksheet.ActiveCell == null)
                return;
            // An existing comment is kept; otherwise a new one gets an empty paragraph and the
            // current user as author.
            if (worksheet.ActiveCell.Comment == null)
                worksheet.ActiveCell.Comment = new Comment
                    {
                        Text = new RichTextParagraph(),
                        Author = UserManager.UserName
                    };
            // Editing waits one second at background priority, because EditComment needs the
            // comment's generated container and does nothing when it cannot find it.
            DispatcherTimer timer = new DispatcherTimer(DispatcherPriority.Background)
            {
                Interval = new TimeSpan(0, 0, 1)
            };
            // The timer stops after its first tick, so the editor is opened once, for whatever
            // comment the active cell holds at that moment.
            timer.Tick += delegate
            {
                EditComment((WorksheetGrid)sender, worksheet.ActiveCell.Comment);
                timer.Stop();
            };
            timer.Start();
            args.Handled = true;
        }

        static void EditComment(object sender, Comment comment)
        {
            if (comment == null)
                return;
            WorksheetGrid grid = (WorksheetGrid)sender;
            if (grid == null)
                return;
            // The path runs from the grid's templated parent and its template to the named comment
            // layer, then to the comment's container and its selected template, and ends at the
            // element named commentRoot; any missing step ends the method quietly.
            var cp = (ContentPresenter)grid.TemplatedParent;
            if (cp == null)
                return;
            DataTemplate template = cp.ContentTemplate;
            if (template == null)
                return;
            var commentLayer = (ItemsControl)template.FindName(ElementNames.CommentLayer, cp);
            if (commentLayer == null)
                return;
            var generator = (ContentPresenter)commentLayer.ItemContainerGenerator.ContainerFromItem(comment);
            if (generator == null)
                return;
            CommentTemplateSelector selector = new CommentTemplateSelector();
            DataTemplate childTemplate = selector.SelectTemplate(generator.DataContext, generator);
            if (childTemplate == null)
                return;
            var commentRoot = (UIElement)childTemplate.FindName("commentRoot", generator);
            if (commentRoot == null)
                return;
            // The element is marked as edited before it takes focus.
            CommentElement.SetIsEdited(commentRoot, true);
            commentRoot.Focus();
        }

        static void OnEditComment(object sender, ExecutedRoutedEventArgs args)
        {
            if (sender != args.Source)
                return;
            Worksheet worksheet = GetWorksheet(sender);
            EditComment(sender, worksheet.ActiveCell.Comment);
            args.Handled = true;
        }

        /// <summary>
        /// Removes the comment from every non-empty cell of the selection; empty cells have none to
        /// remove.
        /// </summary>
        static void OnDeleteComment(object sender, ExecutedRoutedEventArgs args)
        {
            if (sender != args.Source)
                return;
            Worksheet worksheet = GetWorksheet(sender);
            foreach (Cell c in worksheet.Selection.GetNonEmptyCells())
                c.Comment = null;
            args.Handled = true;
        }
    }
}
