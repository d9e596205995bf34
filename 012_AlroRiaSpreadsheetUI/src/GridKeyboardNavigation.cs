/*
 * Binds spreadsheet keyboard shortcuts to a grid element: arrows, Ctrl+arrows, Shift and
 * Ctrl+Shift selections, Tab, Page Up/Down, Home, End, Ctrl+Home, Ctrl+End and Enter.
 * EnableCommands is the single entry point; each shortcut gets a CommandBinding and a key binding
 * on the element, so commands fire only while focus is inside it. Most handlers first end or
 * commit any in-cell edit, then compute a target cell or range from the worksheet returned by
 * WorksheetHelper, then scroll it into view. Arrow moves go through moveActive, which also
 * consumes the one-shot End mode toggled by the End key; Shift moves go through select, which
 * extends the working selection with RangeNavigator.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using AlroRia.Spreadsheet.UI.Internals;
using System.Diagnostics;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.UI
{
    static class GridKeyboardNavigation
    {

        /// <summary>
        /// Entry point for plain and Ctrl arrow moves: ignores the key while the cell is in Edit
        /// mode, otherwise closes any editor without committing, applies and clears End mode, moves
        /// the active cell and scrolls it into view.
        /// </summary>
        static void moveActive(object sender,
            BlockNavigationMode navigationMode,
            NavigationDirection navigationDirection
            )
        {
            DependencyObject c = (DependencyObject)sender;
            var mode = EditionElement.GetMode(c);
            // In Edit mode the arrow keys are left to the editor, so nothing moves and End mode
            // stays as it was.
            if (mode == EditionMode.Edit)
            {
                return;
            }


            GridEditing.StopEditing(c, false);
            Worksheet ws = getWorksheet(sender);

            // End mode is one-shot: pressing End then Down makes one block-wise jump even though
            // the Down binding asked for CellWise, and the flag is cleared before moving so the
            // following arrow is cell-wise again.
            bool endmode = EditionElement.GetIsInEndMode(c);
            if (endmode)
                navigationMode = BlockNavigationMode.BlockWise;
            EditionElement.SetIsEndModeFor(c, false);

            Contract.Assert(!EditionElement.GetIsInEndMode(c));

            moveActive(sender, ws, navigationDirection, navigationMode);

            // The pane and active cell are read after the move, so they reflect the newly chosen
            // cell.
            WorksheetPane pane = SpreadsheetElement.GetWorksheetPane(c);
            Cell active = SpreadsheetElement.GetWorkingActiveCell(sender);
            if (sender is WorksheetGrid && active != null && pane != null)
            {
                // The moved cell can belong to a different pane of the worksheet than the one
                // attached to the sender, so the pane is looked up again for that cell before
                // scrolling; only WorksheetGrid senders scroll at all.
                pane = pane.Worksheet.GetPaneFor(active);
                pane.EnsureVisible(active);
            }

        }

        /// <summary>
        /// Picks the next active cell from the working active cell and writes it back as a one-cell
        /// current range for the root element.
        /// </summary>
        static void moveActive(object sender,
            Worksheet ws,
            NavigationDirection navigationDirection,
            BlockNavigationMode mode
            )
        {
            Cell c = SpreadsheetElement.GetWorkingActiveCell(sender);
            // With no active cell yet, the first arrow press lands on the top-left cell instead of
            // moving from anywhere.
            if (c == null)
            {
                c = ws[0, 0];
                SpreadsheetElement.SetCurrentRangeForRoot(sender, c.ToRange(), c);
                Debug.WriteLine("c == null");
            }
            else
            {
                Cell neighbor = RangeNavigator.GetVisibleNeighbor(c, navigationDirection, mode);
                // A null neighbor means there is no visible cell in that direction, for example at
                // the sheet edge, and the current range is left unchanged.
                if (neighbor == null)
                    return;
                SpreadsheetElement.SetCurrentRangeForRoot(sender, neighbor.ToRange(), neighbor);
            }

        }
        static Worksheet getWorksheet(object sender)
        {
            return WorksheetHelper.GetWorksheet(sender);
        }

        /// <summary>
        /// Moves are always allowed; the navigation code itself handles edges by doing nothing.
        /// </summary>
        static void onCanMoveDown(object sender, CanExecuteRoutedEventArgs args)
        {
            args.CanExecute = true;
        }

        static void onCanMoveUp(object sender, CanExecuteRoutedEventArgs args)
        {
            args.CanExecute = true;
        }

        static void onAlways(object sender, CanExecuteRoutedEventArgs args)
        {
            args.CanExecute = true;
        }

        /// <summary>
        /// Extends or shrinks the working selection by one cell or one block in a direction,
        /// keeping the anchor, and scrolls to the cell that moved.
        /// </summary>
        static void select(object sender, BlockNavigationMode blockNavigationMode, NavigationDirection navigationDirection)
        {
            Worksheet ws = getWorksheet(sender);
            Cell active = SpreadsheetElement.GetWorkingActiveCell(sender);
            Range s = SpreadsheetElement.GetWorkingSelection(sender);
            // Without a working selection there is nothing to extend, so the key does nothing.
            if (s == null)
                return;
            CellAddress a = active.Address;
            Debug.WriteLine("with keyboard, a = " + a.Label);

            // The out argument overwrites a with the address that moved, which is the address
            // scrolled to below, not the active cell.
            var newSelection = RangeNavigator.GetSelectedRange(s, active, blockNavigationMode, navigationDirection, out a);

            Cell workingActiveCell = SpreadsheetElement.GetWorkingActiveCell(sender);

            WorksheetPane pane;
            // For whole-row selections the active cell passed back is the working one and only the
            // row of a is scrolled into view, since columns are not involved.
            if (s is FullRowRange)
            {
                SpreadsheetElement.SetCurrentRangeForRoot(sender, newSelection, workingActiveCell);
                pane = SpreadsheetElement.GetWorksheetPane((DependencyObject)sender);
                pane.EnsureVisibleRow(a);
            }
            else if (s is FullColumnRange)
            {
                // Whole-column selections mirror the row case and scroll only horizontally to the
                // column of a.
                SpreadsheetElement.SetCurrentRangeForRoot(sender, newSelection, workingActiveCell);
                pane = SpreadsheetElement.GetWorksheetPane((DependencyObject)sender);
                pane.EnsureVisibleColumn(a);
            }
            else
            {
                // Ordinary cell ranges keep the active cell as anchor and scroll so that the
                // moving corner a is visible in both directions.
                SpreadsheetElement.SetCurrentRangeForRoot(sender, newSelection, active);
                pane = SpreadsheetElement.GetWorksheetPane((DependencyObject)sender);
                pane.EnsureVisible(a);
            }
         
        }



        /// <summary>
        /// Registers the handlers for a command on the element and maps an unmodified or modified
        /// key to it with a KeyBinding; each call adds new bindings, so calling EnableCommands
        /// twice on the same element adds a second set.
        /// </summary>
        static void enableCommand(UIElement grid, ICommand command, Key key, ModifierKeys modifier, ExecutedRoutedEventHandler del, CanExecuteRoutedEventHandler del2)
        {
            grid.CommandBindings.Add(new CommandBinding(command, del, del2));
            grid.InputBindings.Add(new KeyBinding(command, key, modifier));

        }

        /// <summary>
        /// Builds the handler for a plain arrow key; grid is captured so the edited cell is cleared
        /// on the element the bindings were added to.
        /// </summary>
        static ExecutedRoutedEventHandler moveHandler(UIElement grid, NavigationDirection direction)
        {
            return (sender, args) =>
            {
                EditedCell edited = EditionElement.GetEditedCell((DependencyObject)sender);
                // An open editor is committed as a formula before moving, so typing then pressing
                // an arrow keeps the typed content.
                if (edited != null)
                {
                    EditedCellResources.StopEditing(CommitType.Formula, edited);
                    EditionElement.SetEditedCellFor(grid, null);
                }
                moveActive(sender, BlockNavigationMode.CellWise, direction);
                // Marking the event handled stops the arrow key from routing further once the cell
                // has moved.
                args.Handled = true;
            };
        }
        /// <summary>
        /// Same as moveHandler but moves block-wise, for the Ctrl+arrow bindings.
        /// </summary>
        static ExecutedRoutedEventHandler moveBlockHandler(object grid, NavigationDirection direction)
        {
            return (sender, args) =>
            {
                EditedCell edited = EditionElement.GetEditedCell((DependencyObject)sender);
                if (edited != null)
                {
                    EditedCellResources.StopEditing(CommitType.Formula, edited);
                    EditionElement.SetEditedCellFor(grid, null);
                }
                moveActive(sender, BlockNavigationMode.BlockWise, direction);
                args.Handled = true;
            };
        }
        /// <summary>
        /// Adds every keyboard command binding to the given element; it is meant to be called once
        /// per grid element.
        /// </summary>
        internal static void EnableCommands(UIElement grid)
        {
            #region cmdMoveDownByLine
            UIElement g = grid;
            enableCommand(grid, EditingCommands.MoveDownByLine,
                Key.Down, ModifierKeys.None,
                moveHandler(grid, NavigationDirection.Bottom),
                onCanMoveDown);
            #endregion

            #region cmdEndOfBlock
            // End toggles End mode on the sender; the next arrow press reads and clears it in
            // moveActive.
            enableCommand(grid, SpreadsheetEditingCommands.ToggleEndMode,
                Key.End, ModifierKeys.None,
                (sender, args) =>
                {
                    bool isInEndMode = EditionElement.GetIsInEndMode((DependencyObject)sender);
                    EditionElement.SetIsEndModeFor((DependencyObject)sender, !isInEndMode);
                    args.Handled = true;
                },
                onAlways);
            #endregion

            #region cmdMoveDownByBlock
            enableCommand(grid, SpreadsheetEditingCommands.MoveDownByBlock,
                Key.Down, ModifierKeys.Control,
                moveBlockHandler(grid, NavigationDirection.Bottom),
                onCanMoveDown);
            #endregion

            #region cmdMoveUpByLine
            enableCommand(grid, EditingCommands.MoveUpByLine,
                Key.Up, ModifierKeys.None,
                moveHandler(grid, NavigationDirection.Top),
                onCanMoveUp);
            #endregion

            #region cmdMoveUpByBlock
            enableCommand(grid, SpreadsheetEditingCommands.MoveUpByBlock,
                Key.Up, ModifierKeys.Control,
                moveBlockHandler(grid, NavigationDirection.Top),
                onCanMoveUp);
            #endregion

            #region cmdMoveLeftByWord
            enableCommand(grid, EditingCommands.MoveLeftByWord,
                Key.Left, ModifierKeys.None,
                moveHandler(grid, NavigationDirection.Left),
                onCanMoveDown);
            #endregion

            #region cmdMoveLeftByBlock
            enableCommand(grid, SpreadsheetEditingCommands.MoveLeftByBlock,
                Key.Left, ModifierKeys.Control,
                moveBlockHandler(grid, NavigationDirection.Left),
                onCanMoveDown);
            #endregion




            #region cmdMoveRightByWord
            enableCommand(grid, EditingCommands.MoveRightByWord,
                Key.Right, ModifierKeys.None,
                moveHandler(grid, NavigationDirection.Right),
                onCanMoveDown);
            #endregion

            #region cmdMoveRightByBlock
            enableCommand(grid, SpreadsheetEditingCommands.MoveRightByBlock,
                Key.Right, ModifierKeys.Control,
                moveBlockHandler(grid, NavigationDirection.Right),
                onCanMoveDown);
            #endregion

            #region cmdTab
            addCommandAndInputBinding(grid,
                new RoutedUICommand(),
                (sender, args) =>
                {
                    // Tab commits any edit, then moves the active cell: inside a selection whose
                    // Surface is not 1 it steps to the next cell of the selection left to right,
                    // otherwise it moves one cell right like the Right arrow.
                    GridEditing.CommitEdit(sender, grid);
                    Worksheet ws = getWorksheet(sender);
                    if (ws.Selection != null && ws.Selection.Surface != 1)
                    {
                        // Without an active cell the selection's first cell is used as the
                        // starting point.
                        Cell oldActiveCell = ws.ActiveCell ?? ws.Selection.FirstCell;
                        ws.ActiveCell = ws.Selection.GetNextCell(oldActiveCell, CellNavigationDirection.LeftToRight);
                    }
                    else
                    {
                        moveActive(sender, BlockNavigationMode.CellWise, NavigationDirection.Right);
                    }
                },
                onCanMoveDown,
                (new KeyGesture(Key.Tab))
                );
            #endregion cmdTab
            #region cmdTab shift
            addCommandAndInputBinding(grid,
                new RoutedUICommand(),
                (sender, args) =>
                {
                    // Shift+Tab is the mirror of Tab: it steps right to left inside a selection
                    // whose Surface is not 1, otherwise it moves one cell left.
                    GridEditing.CommitEdit(sender, grid);
                    Worksheet ws = getWorksheet(sender);
                    if (ws.Selection != null && ws.Selection.Surface != 1)
                    {
                        ws.ActiveCell = ws.Selection.GetNextCell(ws.ActiveCell, CellNavigationDirection.RightToLeft);
                    }
                    else
                    {
                        moveActive(sender, BlockNavigationMode.CellWise, NavigationDirection.Left);
                    }
                },
                onCanMoveDown,
                (new KeyGesture(Key.Tab, ModifierKeys.Shift))
                );
            #endregion
            #region cmdMoveDownByPage
            addCommandAndInputBinding(grid,
                EditingCommands.MoveDownByPage,
                (sender, args) =>
                {
                    // Page Down ends editing without committing, then moves down by roughly the
                    // element's visible height.
                    GridEditing.StopEditing(sender, false);
                    Worksheet ws = getWorksheet(sender);
                    FrameworkElement fe = (FrameworkElement)sender;
                    double h = fe.ActualHeight;
                    // Without an active cell, paging starts from the top-left cell.
                    if (ws.ActiveCell == null)
                    {
                        ws.ActiveCell = ws[new CellAddress(0, 0)];
                    }
                    Cell c = ws.ActiveCell;

                    // Walks down one row at a time until the current row's Offset is at least the
                    // element's height below the starting row; for example with an ActualHeight of
                    // 400 and rows 20 high starting at Offset 200, the loop stops at Offset 600,
                    // twenty rows lower.
                    for (double top = ws.Rows[ws.ActiveCell.Row.Index].Offset; ws.Rows[c.Row.Index].Offset - top < h;)
                    {
                        c = c.GetNeighbor(NavigationDirection.Bottom);

                    }
                    c.Select();
                    if (sender is WorksheetGrid)
                    {
                        ((WorksheetGrid)sender).MakeVisible(ws.ActiveCell.Address);
                    }
                },
                onCanMoveDown,
                new KeyGesture(Key.Next)
                );
            #endregion
            #region select down by page
            addCommandAndInputBinding(grid,
                EditingCommands.SelectDownByPage,
                (sender, args) =>
                {
                    // Shift+Page Down ends editing and extends the selection downward by about one
                    // screen height while keeping the active cell as anchor.
                    GridEditing.StopEditing(sender, false);
                    Worksheet ws = getWorksheet(sender);
                    FrameworkElement fe = (FrameworkElement)sender;
                    double h = fe.ActualHeight;
                    if (ws.ActiveCell == null)
                    {
                        ws.ActiveCell = ws[new CellAddress(0, 0)];
                    }
                    var atl = ws.ActiveCell.Address;

                    // The moving corner is the selection corner opposite the active cell, so
                    // repeated Shift+Page Down presses keep growing the same range.
                    var opposite = RangeNavigator.GetOpposite(ws.Selection, atl);
                    Cell br = ws[opposite];

                    // Same height walk as Page Down, started from the moving corner instead of the
                    // active cell.
                    for (double top = ws.Rows[br.Row.Index].Offset; ws.Rows[br.Row.Index].Offset - top < h;)
                    {
                        br = br.GetNeighbor(NavigationDirection.Bottom);

                    }

                    // The new selection spans from the unchanged anchor atl to the moved corner,
                    // and the view scrolls to that corner.
                    ws.Selection = CellsRange.Create(ws, new RangeAddress(atl, br.Address));
                    if (sender is WorksheetGrid)
                    {
                        ((WorksheetGrid)sender).MakeVisible(br.Address);
                    }
                },
                onCanMoveDown,
                new KeyGesture(Key.Next, ModifierKeys.Shift)
                );
            #endregion
            #region cmdMoveUpByPage
            addCommandAndInputBinding(grid,
                EditingCommands.MoveUpByPage,
                (sender, args) =>
                {
                    // Page Up ends editing and moves up by about one screen height.
                    GridEditing.StopEditing(sender, false);
                    Worksheet ws = getWorksheet(sender);
                    FrameworkElement fe = (FrameworkElement)sender;
                    double h = fe.ActualHeight;
                    if (ws.ActiveCell == null)
                    {
                        ws.ActiveCell = ws[new CellAddress(0, 0)];
                    }
                    Cell c = ws.ActiveCell;


                    // Walks up while the distance from the starting Offset is below the height;
                    // for example with a height of 400, rows 20 high and a start at Offset 200, it
                    // reaches row 0 after ten steps and the break ends the loop there.
                    for (double bottom = ws.Rows[c.Row.Index].Offset; bottom - ws.Rows[c.Row.Index].Offset < h;)
                    {
                        // Row 0 stops the walk, since there is no row above it to move to.
                        if (c.Row.Index == 0)
                        {
                            break;
                        }
                        c = c.GetNeighbor(NavigationDirection.Top);

                    }

                    Worksheet.SetActiveCell(c);
                    if (sender is WorksheetGrid)
                    {
                        ((WorksheetGrid)sender).MakeVisible(ws.ActiveCell.Address);
                    }
                },
                onCanMoveUp,
                new KeyGesture(Key.Prior)
                );
            #endregion

            addCommandAndInputBinding(grid,
                EditingCommands.SelectUpByPage,
                (sender, args) =>
                {
                    // Shift+Page Up extends the selection upward by about one screen height,
                    // mirroring Shift+Page Down.
                    GridEditing.StopEditing(sender, false);
                    Worksheet ws = getWorksheet(sender);
                    FrameworkElement fe = (FrameworkElement)sender;
                    double h = fe.ActualHeight;
                    if (ws.ActiveCell == null)
                    {
                        ws.ActiveCell = ws[new CellAddress(0, 0)];
                    }
                    var atl = ws.ActiveCell.Address;

                    var opposite = RangeNavigator.GetOpposite(ws.Selection, atl);
                    // tl starts at the corner opposite the anchor and is walked upward; the new
                    // range runs from that corner to the anchor atl.
                    Cell tl = ws[opposite];


                    for (double bottom = ws.Rows[tl.Row.Index].Offset; bottom - ws.Rows[tl.Row.Index].Offset < h;)
                    {
                        // The walk stops at row 0 just as it does for Page Up.
                        if (tl.Row.Index == 0)
                        {
                            break;
                        }
                        tl = tl.GetNeighbor(NavigationDirection.Top);
                    }

                    ws.Selection = CellsRange.Create(ws, new RangeAddress(tl.Address, atl));
                    if (sender is WorksheetGrid)
                    {
                        ((WorksheetGrid)sender).MakeVisible(tl.Address);
                    }
                },
                onCanMoveUp,
                new KeyGesture(Key.Prior, ModifierKeys.Shift)
                );
            //cmdMoveToLineStart
            addCommandAndInputBinding(grid,
                EditingCommands.MoveToLineStart,
                (sender, args) =>
                {
                    // Home ends editing and moves to column 0 of the active cell's row, keeping
                    // the row.
                    GridEditing.StopEditing(sender, false);

                    Worksheet ws = getWorksheet(sender);
                    DependencyObject dp = (FrameworkElement)sender;

                    // Without an active cell the row used is row 0.
                    if (ws.ActiveCell == null)
                    {
                        ws.ActiveCell = ws[new CellAddress(0, 0)];
                    }
                    var c = ws[ws.ActiveCell.Row.Index, 0];
                    Worksheet.SetActiveCell(c);
                    if (sender is WorksheetGrid)
                    {
                        ((WorksheetGrid)sender).MakeVisible(ws.ActiveCell.Address);
                    }
                },
                onCanMoveDown,
                new KeyGesture(Key.Home)
                );
            //cmdMoveToDocumentStart: Ctrl+Home

            addCommandAndInputBinding(grid,
                EditingCommands.MoveToDocumentStart,
                (sender, args) =>
                {
                    // Ctrl+Home ends editing and moves to the top-left cell whatever the current
                    // position.
                    GridEditing.StopEditing(sender, false);

                    Worksheet ws = getWorksheet(sender);
                    Worksheet.SetActiveCell(ws[new CellAddress(0, 0)]);

                    if (sender is WorksheetGrid)
                    {
                        ((WorksheetGrid)sender).MakeVisible(ws.ActiveCell.Address);
                    }

                },
                onCanMoveDown,
                new KeyGesture(Key.Home, ModifierKeys.Control)
                );
            addCommandAndInputBinding(grid,
                EditingCommands.MoveToDocumentEnd,
                (sender, args) =>
                {
                    // Ctrl+End ends editing and moves to the bottom-right cell of the worksheet's
                    // used range.
                    GridEditing.StopEditing(sender, false);

                    Worksheet ws = getWorksheet(sender);
                    Range rng = ws.UsedRange;
                    // The last row and column are start plus span minus one; for example a used
                    // range starting at row 2, column 1 with RowSpan 5 and ColumnSpan 3 ends at
                    // row 6, column 3.
                    CellAddress ca = new CellAddress(rng.RowSpan - 1 + rng.Row, rng.ColumnSpan - 1 + rng.Column);
                    Worksheet.SetActiveCell(ws[ca]);
                    if (sender is WorksheetGrid)
                    {
                        ((WorksheetGrid)sender).MakeVisible(ws.ActiveCell.Address);
                    }
                },
                onCanMoveDown,
                new KeyGesture(Key.End, ModifierKeys.Control)
                );
            #region cmdSelectDownByLine
            addCommandAndInputBinding(grid,
                EditingCommands.SelectDownByLine,
                (sender, args) =>
                {
                    // Shift+arrow extends the selection by one cell in the arrow's direction
                    // through select.
                    select(sender, BlockNavigationMode.CellWise, NavigationDirection.Bottom);
                },
                onCanMoveDown,
                new KeyGesture(Key.Down, ModifierKeys.Shift)
                );
            #endregion
            #region cmdSelectUpByLine
            addCommandAndInputBinding(grid,
                EditingCommands.SelectUpByLine,
                (sender, args) =>
                {
                    select(sender, BlockNavigationMode.CellWise, NavigationDirection.Top);
                },
                onCanMoveUp,
                new KeyGesture(Key.Up, ModifierKeys.Shift)
                );
            #endregion

            addCommandAndInputBinding(grid,
                EditingCommands.SelectLeftByWord,
                (sender, args) =>
                {
                    select(sender, BlockNavigationMode.CellWise, NavigationDirection.Left);
                },
                onCanMoveDown,
                new KeyGesture(Key.Left, ModifierKeys.Shift)
                );

            addCommandAndInputBinding(grid,
                EditingCommands.SelectRightByWord,
                (sender, args) =>
                {
                    select(sender, BlockNavigationMode.CellWise, NavigationDirection.Right);
                },
                onCanMoveDown,
                new KeyGesture(Key.Right, ModifierKeys.Shift)
                );
            addCommandAndInputBinding(grid,
                SpreadsheetEditingCommands.SelectDownByBlock,
                (sender, args) =>
                {
                    // Ctrl+Shift+arrow extends the selection block-wise, using the same block
                    // rules as Ctrl+arrow.
                    select(sender, BlockNavigationMode.BlockWise, NavigationDirection.Bottom);
                },
                onCanMoveDown,
                new KeyGesture(Key.Down, ModifierKeys.Control | ModifierKeys.Shift)
                );
            //ctrl+shift+up
            addCommandAndInputBinding(grid,
                SpreadsheetEditingCommands.SelectUpByBlock,
                (sender, args) =>
                {
                    select(sender, BlockNavigationMode.BlockWise, NavigationDirection.Top);
                },
                onCanMoveUp,
                new KeyGesture(Key.Up, ModifierKeys.Control | ModifierKeys.Shift)
                );
            //ctrl+shift+left
            addCommandAndInputBinding(grid,
                SpreadsheetEditingCommands.SelectLeftByBlock,
                (sender, args) =>
                {
                    select(sender, BlockNavigationMode.BlockWise, NavigationDirection.Left);
                },
                onCanMoveDown,
                new KeyGesture(Key.Left, ModifierKeys.Control | ModifierKeys.Shift)
                );
            //ctrl+shift+right
            addCommandAndInputBinding(grid,
                SpreadsheetEditingCommands.SelectRightByBlock,
                (sender, args) =>
                {
                    select(sender, BlockNavigationMode.BlockWise, NavigationDirection.Right);
                },
                onCanMoveDown,
                new KeyGesture(Key.Right, ModifierKeys.Control | ModifierKeys.Shift)
                );
            addCommandAndInputBinding(
                grid,
                SpreadsheetCommands.Enter,
                (sender, args) =>
                {
                    // Enter reuses the Down arrow path by executing MoveDownByLine on the same
                    // sender, so an open edit is committed as a formula and the active cell moves
                    // one row down.
                    EditingCommands.MoveDownByLine.Execute(null, (IInputElement)sender);
                },
                onCanMoveDown,
                new KeyGesture(Key.Return)
                );



        }


        /// <summary>
        /// Same as enableCommand but takes a prepared KeyGesture and wraps it in an InputBinding,
        /// which allows gestures with modifiers such as Shift+Tab or Ctrl+Shift+Up.
        /// </summary>
        static void addCommandAndInputBinding(UIElement grid, ICommand command,
            ExecutedRoutedEventHandler onExecute,
            CanExecuteRoutedEventHandler onCanExecute,
            KeyGesture g)
        {
            grid.CommandBindings.Add(new CommandBinding(command,
                                                        onExecute,
                                                        onCanExecute));
            grid.InputBindings.Add(new InputBinding(command,
                                                    g));
        }



      
            }
            }
