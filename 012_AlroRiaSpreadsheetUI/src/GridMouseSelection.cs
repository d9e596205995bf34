/*
 * Turns mouse actions on a worksheet grid into selection changes, formula references, cell moves,
 * link navigation and a context menu. A press sets, extends or adds to the selection, or feeds the
 * clicked cell into a formula being edited, and then takes mouse capture. While this grid holds
 * the capture, moving with the left button pressed stretches the last selected range from the
 * working active cell to the cell under the mouse. Releasing the button ends a format-painting
 * gesture and gives up the capture. A dropped selection has its cells moved by MoveCells. The
 * handlers keep no fields and share state only through mouse capture and values read and set
 * through SpreadsheetElement and EditionElement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using AlroRia.Media;
using AlroRia.Spreadsheet.UI.Internals;

namespace AlroRia.Spreadsheet.UI {
    internal static class GridMouseSelection {
        #region mouse
        /// <summary>
        /// Each call adds another subscription to every event, so a grid should pass through here
        /// once. AllowDrop is what lets WPF raise Drop on the element.
        /// </summary>
        public static void EnableCommands(UIElement g) {
            g.MouseDown += gridMouseDown;
            g.MouseMove += gridMouseMove;
            g.MouseUp += gMouseUp;
            g.AllowDrop = true;
            g.Drop += gridDrop;
        }

        /// <summary>
        /// The selection dragged by its outline (RangeResources) moves to where it is dropped: the
        /// cell it was held by comes under the mouse. Whole rows move only up or down, whole
        /// columns only sideways.
        /// </summary>
        private static void gridDrop(object sender, DragEventArgs e) {
            var grid = (WorksheetGrid)sender;
            var worksheet = WorksheetHelper.GetWorksheet(sender);
            var source = DragDropManager.DragSourceElement;
            if (source == null || !e.Data.GetDataPresent(DragDropFormats.SpreadsheetSelection))
                return;
            // The offset is the held cell's position inside the range. Subtracting it puts that
            // cell under the mouse: for a range at row 2, column 3 held at offset (1, 0) and
            // dropped on (10, 5), delta is (10-1-2, 5-0-3) = (7, 2), so the held cell (3, 3) lands
            // on (10, 5).
            var offset = DragDropManager.GetDragOffset(source) as CellRelativeAddress?;
            if (offset == null)
                return;
            var range = worksheet.GetRange((string)e.Data.GetData(DragDropFormats.SpreadsheetSelection));
            var at = grid.GetCellAddressFrom(e.GetPosition);
            var delta = new CellRelativeAddress(range.IsFullColumn ? 0 : at.Row - offset.Value.Row - range.Row,
                                                range.IsFullRow ? 0 : at.Column - offset.Value.Column - range.Column);
            // The cells can't go above the first row or left of the first column.
            if (range.Row + delta.Row < 0 || range.Column + delta.Column < 0)
                return;
            // The active cell is looked up at its shifted address so that it moves along with the
            // selection.
            var activeCell = worksheet[worksheet.ActiveCell.Address + delta];
            MoveCells(range, delta);
            SpreadsheetElement.SetCurrentRangeForRoot(sender, range.Projected(worksheet, delta), activeCell);
            e.Effects = DragDropEffects.Move;
            e.Handled = true;
        }

        /// <summary>
        /// Moves what the cells of the range hold (values, formulas, formats, comments and links)
        /// by the offset, as one undo step; the cells left behind, and those of the target that
        /// nothing moves into, end empty. The cells are taken from the side the range moves
        /// towards, so that none is written over before it has moved.
        /// </summary>
        internal static void MoveCells(Range range, CellRelativeAddress delta) {
            var worksheet = range.Worksheet;
            var target = range.Projected(worksheet, delta);
            // The sign flips the sort so cells nearest the destination move first. With delta (2,
            // 0), rows are taken in the order 5, 4, 3, so row 5 is written to row 7 before row 3
            // can overwrite row 5.
            int rows = delta.Row > 0 ? -1 : 1, columns = delta.Column > 0 ? -1 : 1;
            var moved = worksheet.GetCells().Where(c => range.Contains(c))
                .OrderBy(c => c.Address.Row * rows).ThenBy(c => c.Address.Column * columns).ToList();
            // These are the destinations of the first pass, and the clearing pass leaves them
            // alone.
            var written = new HashSet<CellAddress>(moved.Select(c => c.Address + delta));
            using (worksheet.CreateUndoScope("Move")) {
                foreach (var cell in moved)
                    RangeFunctions.ApplyAll.Apply(cell, worksheet[cell.Address + delta], true);
                // Clearing covers the vacated source cells and any target cells that received
                // nothing. The list is built first, so no clear runs while the query is still
                // enumerating GetCells.
                foreach (var cell in worksheet.GetCells().Where(c => (range.Contains(c) || target.Contains(c)) && !written.Contains(c.Address)).ToList())
                    RangeFunctions.ApplyAll.ClearCell(cell);
            }
        }
        private static void gMouseUp(object sender, MouseButtonEventArgs e) {
            var grid = (WorksheetGrid)sender;
            // The paint cursor marks a format-painting gesture, and releasing the button applies
            // the formats to the grid and ends the gesture.
            if (ReferenceEquals(grid.Cursor, OfficeCursors.PaintCell)) {
                grid.Cursor = OfficeCursors.DefaultCell;
                GridClipboard.PasteFormats(grid);
                SpreadsheetElement.ForgetHightlightForAndClipboardMonitor(sender);
            }

            // Capture is released only when this grid holds it, so a capture held by another
            // element is left alone.
            if (Mouse.Captured == sender)
                Mouse.Capture(null);
        }

        private static void gridMouseMove(object sender, MouseEventArgs e) {
            // Execution continues only while this grid holds the capture, which gridMouseDown
            // takes after a plain or Ctrl click.
            if (Mouse.Captured != null && !ReferenceEquals(Mouse.Captured, sender))
                return;
            if (Mouse.Captured == null)
                return;

            var grid = (WorksheetGrid)sender;

            var worksheet = WorksheetHelper.GetWorksheet(sender);
            if (worksheet == null)
                return;

            var anchor = SpreadsheetElement.GetWorkingActiveCell(sender);
            if (anchor == null)
                return;

            // Mouse moves during a drag-and-drop don't alter the selection.
            if (e.LeftButton == MouseButtonState.Pressed && !DragDropManager.IsDragging) {
                var cellAddress = grid.GetCellAddressFrom(e.GetPosition);

                // Extend editing reference, if any
                var edited = EditionElement.GetEditedCell(sender);
                // While a formula is being edited with an active reference, dragging stretches
                // that reference's bottom-right corner instead of changing the selection.
                if (edited != null && edited.Formula.ActiveReference != null) {
                    var reference = edited.Formula.ActiveReference;
                    if (reference != null) {
                        reference.Extend(cellAddress, ResizerType.BottomRight);
                        return; // done
                    }
                }

                var activeRange = SpreadsheetElement.GetWorkingSelection(sender);
                // mouse button is captured, even when risen outside
                if (activeRange is CompositeRange) {
                    var compositeRange = (CompositeRange)activeRange;
                    activeRange = CellsRange.Create(worksheet, new RangeAddress(anchor.Address, cellAddress));
                    activeRange = new CompositeRange(compositeRange.Ranges.Take(compositeRange.Ranges.Count - 1).Union(new[] { (SimpleRange)activeRange }));
                }
                else {
                    activeRange = CellsRange.Create(worksheet, new RangeAddress(anchor.Address, cellAddress));
                }

                // keep active cell within selection
                if (!activeRange.Contains(anchor))
                    anchor = activeRange.FirstCell;

                // create range
                SpreadsheetElement.SetCurrentRangeForRoot(sender, activeRange, anchor);

                var sheetView = SpreadsheetElement.GetWorksheetPane((DependencyObject)sender);
                // Scrolls so the cell under the mouse stays in view while dragging past the edge.
                sheetView.EnsureVisible(cellAddress);

                GridEditing.StopEditing(grid, false);
            } // if mouse pressed
        }

        private static void gridMouseDown(object sender, MouseButtonEventArgs e) {
            var grid = (WorksheetGrid)sender;

            var worksheet = WorksheetHelper.GetWorksheet(sender);
            if (worksheet == null)
                return;

            {
                // The grid's pane is activated before the click is handled.
                var view = SpreadsheetElement.GetWorksheetPane((DependencyObject)sender);
                view.Activate();
            }

            var address = grid.GetCellAddressFrom(e.GetPosition);
            var activeRange = SpreadsheetElement.GetWorkingSelection(sender);

            var isLeftMouseButton = e.ChangedButton == MouseButton.Left;
            var isRightMouseButton = e.ChangedButton == MouseButton.Right;


            // don't blur selection in case of context menu (right button up)
            var keepOldSelection = isRightMouseButton;
            // A right click keeps the selection only when it lands inside it. A right click
            // outside, or with no selection, reselects like a left click before the menu opens.
            if (keepOldSelection) {
                keepOldSelection = false;
                if (activeRange != null)
                    keepOldSelection = activeRange.Contains(address);
            }

            var mouseCaptured = false;

            if (!keepOldSelection) {
                // if shift is pressed, union with range starting at active cell
                if ((Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)) && worksheet.ActiveCell != null) {
                    // A Shift click selects from the worksheet's active cell to the clicked cell.
                    // No capture is taken, so a drag doesn't follow.
                    SpreadsheetElement.SetCurrentRangeForRoot(sender, CellsRange.Create(worksheet, new RangeAddress(worksheet.ActiveCell.Address, address)), worksheet.ActiveCell);
                }
                else {
                    var edited = EditionElement.GetEditedCell(sender);
                    if (edited != null) {
                        var inFormula = edited.AcceptsPoint;

                        // When the edited cell accepts a point, a left click inserts a reference
                        // to the clicked cell and returns before the selection changes, focus
                        // moves or a link runs. A right click in that state does nothing.
                        if (inFormula) {
                            if (isRightMouseButton) return;

                            // avoid focus losing before cell reference is taken into account
                            edited._wantsCapture = true;
                            
                            // this supports dynamic point selection if formula.ActiveReference is set before this command
                            edited.Formula.ActivateCellReference(worksheet[address]);
                            return;
                        }
                    }

                    // apply formula
                    var stopped = edited != null;
                    GridEditing.StopEditing(grid, stopped);
                    if (stopped) {
                        // Commit once and for all
                        edited.Commit(edited.Text);
                    }
                    EditionElement.SetEditedCellFor(sender, null);

                    // ctrl - selects multiple ranges
                    var holdingCtrlKey = Keyboard.Modifiers != ModifierKeys.None && (Keyboard.Modifiers & ModifierKeys.Control) != 0;
                    var cell = worksheet[address];
                    if (!holdingCtrlKey) {
                        SpreadsheetElement.SetCurrentRangeForRoot(sender, cell.ToRange(), cell);
                    }
                    else {
                        // Ctrl adds the clicked cell to the current selection as a new range and
                        // makes it the active cell.
                        SpreadsheetElement.SetCurrentRangeForRoot(sender, Range.Union(SpreadsheetElement.GetWorkingSelection(sender), cell.ToRange()), cell);
                    }

                    // Capture lets later mouse moves reach gridMouseMove and stretch this
                    // selection, even outside the grid.
                    mouseCaptured = true;
                }
            } // keepOldSelection

            if (mouseCaptured)
                Mouse.Capture(grid);

            grid.Focus();

            // A left click on a cell with a hyperlink follows it. An internal target is reached
            // through the MoveTo command, and any other link is passed to the workbook's
            // link-navigate event with its external URI. This also runs after Shift and Ctrl
            // clicks.
            if (isLeftMouseButton)
            {
                // Execute default link action
                Cell cell = worksheet.NonVolatileCells.GetItemIfAny(address);
                if (cell != null)
                {
                    var hlink = cell.Hyperlink;
                    if (hlink != null)
                    {
                        Cell target = hlink.TargetCell;
                        if (target != null)
                        {
                            SpreadsheetCommands.MoveTo.Execute(target, grid);
                        }
                        else
                        {
                            var arg = new LinkNavigateEventArgs(cell, hlink.ExternalUri);
                            cell.Worksheet.Workbook.InvokeCellLinkNavigate(arg);
                        }
                    }
                }
            }

            // if right mouse button -> e.ChangedButton, as e.Button is just pressed or not
            if (isRightMouseButton) {
                // context menu
                var menu = grid.TryFindResource(SpreadsheetWindowComponents.WorksheetCellsContextMenuKey) as System.Windows.Controls.ContextMenu;
                // A menu under the customizable key takes priority. Otherwise the default menu is
                // looked up with FindResource, which throws when that resource is missing too.
                if (menu == null)
                    menu = grid.FindResource(SpreadsheetWindowComponents.DefaultWorksheetCellsContextMenuKey) as System.Windows.Controls.ContextMenu;
                menu.PlacementTarget = grid;
                menu.IsOpen = true;

                e.Handled = true;
            }
        }
        #endregion
    }
}
