/*
 * Wires the spreadsheet grid's editing, selection, structure, formatting, sorting, zoom and
 * scrolling behaviour onto a UI element through WPF command bindings, input bindings and mouse and
 * text events. EnableCommands is the single entry point; the handlers it registers find the sheet
 * from the sender through WorksheetHelper and act on its Selection and ActiveCell. In-cell editing
 * is shared state: an EditedCell attached to the grid through EditionElement, which typing,
 * double-click and F2 start, and which CommitEdit, StopEditing and Escape end. Insertions and
 * deletions that shift cells run inside a StableScope, so the active cell and selection are
 * restored by address afterwards.
 */
using AlroRia.Drawing;
using AlroRia.Drawing.UI;
using AlroRia.Spreadsheet.Internals;
using AlroRia.Spreadsheet.UI.Internals;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using AlroRia.UI;
using AlroRia.Spreadsheet.UI.Internals.Resources;
using AlroRia.Spreadsheet;
using System.Windows.Media;
using System.Windows.Documents;

namespace AlroRia.Spreadsheet.UI
{
	class GridEditing
	{
		/// <summary>
		/// Records the active cell and selection as addresses, not objects, and reselects those
		/// same addresses on Dispose. After an insert or delete shifts cells, the cells at those
		/// addresses become active and selected again. Whatever was null at construction is left
		/// untouched on Dispose.
		/// </summary>
		private class StableScope : IDisposable
		{
			readonly Worksheet _worksheet;
			CellAddress? _active;
			RangeAddress? _selection;

			public StableScope(Worksheet ws)
			{
				_worksheet = ws;

				if (ws.ActiveCell != null)
					_active = ws.ActiveCell.Address;

				if (ws.Selection != null)
					_selection = ws.Selection.Address;
			}

			public void Dispose()
			{
				if (_active != null)
					_worksheet.ActiveCell = _worksheet[_active.Value];

				if (_selection != null)
					_worksheet.Selection = _worksheet.GetRange(_selection.Value);
			}
		}

		/// <summary>
		/// Must run once per grid, because each call adds a new set of bindings. Commands whose
		/// predicate comes from WorksheetHelper are enabled according to that predicate. The insert
		/// and delete commands for rows and columns are also gated by the sheet's protection flags
		/// and by the kind of range selected.
		/// </summary>
		internal static void EnableCommands(UIElement g)
		{
			g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.Fill,
				onFill,
				WorksheetHelper.OnAlways));

			g.CommandBindings.Add(new CommandBinding(SpreadsheetEditingCommands.SelectAll,
				onSelectAll,
				WorksheetHelper.OnAlways));
			g.InputBindings.Add(new InputBinding(SpreadsheetEditingCommands.SelectAll,
				new KeyGesture(Key.A, ModifierKeys.Control)));

			g.CommandBindings.Add(new CommandBinding(SpreadsheetEditingCommands.ToggleEditionMode,
				onToggleEditionMode,
				WorksheetHelper.OnAlways));
			g.InputBindings.Add(new InputBinding(SpreadsheetEditingCommands.ToggleEditionMode,
				new KeyGesture(Key.F2)));

			g.InputBindings.Add(new InputBinding(SpreadsheetCommands.SwitchWindow,
				new KeyGesture(Key.Tab, ModifierKeys.Control)));
			g.InputBindings.Add(new InputBinding(SpreadsheetCommands.SwitchWindow,
				new KeyGesture(Key.Tab, ModifierKeys.Control)));

			// The two AddWorksheetCommand overloads differ in their handler type: an
			// Action<Worksheet> is wrapped and the event is marked handled, while an
			// ExecutedRoutedEventHandler is bound directly and must set Handled itself.
			AddWorksheetCommand(g, SpreadsheetCommands.DefineName, onDefineName, WorksheetHelper.DefaultProtectionFunction);
			AddWorksheetCommand(g, SpreadsheetCommands.FormatCells, onFormatCells, WorksheetHelper.FormatCellProtectionFunction);

			g.CommandBindings.Add(new CommandBinding(EditingCommands.Delete,
				onClear,
				WorksheetHelper.OnHasSelection));
			g.InputBindings.Add(new InputBinding(EditingCommands.Delete,
				new KeyGesture(Key.Delete)));

			g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.Escape, onEscape, WorksheetHelper.OnHasSelection));
			g.InputBindings.Add(new InputBinding(SpreadsheetCommands.Escape, new KeyGesture(Key.Escape)));

			g.TextInput += onTextInput;
			g.MouseDown += onMouseDown;

			g.CommandBindings.Add(new CommandBinding(SpreadsheetEditingCommands.MergeCells, onMergeCells, OnHasMergeableSelection));
			AddWorksheetCommand(g, SpreadsheetEditingCommands.UnmergeCells, onSplitCells, WorksheetHelper.DefaultProtectionFunction);
			g.CommandBindings.Add(new CommandBinding(SpreadsheetEditingCommands.MergeCellsAcross, onMergeCellsAcross, OnHasMergeableSelection));
			g.CommandBindings.Add(new CommandBinding(SpreadsheetEditingCommands.MergeCellsAndCenter, onMergeCellsAndCenter, OnHasMergeableSelection));

			AddWorksheetCommand(g, SpreadsheetCommands.HideRows, onHideRows, always);
			AddWorksheetCommand(g, SpreadsheetCommands.UnhideRows, onUnhideRows, always);
			AddWorksheetCommand(g, SpreadsheetCommands.HideColumns, onHideColumns, always);
			AddWorksheetCommand(g, SpreadsheetCommands.UnhideColumns, onUnhideColumns, always);
			AddWorksheetCommand(g, SpreadsheetCommands.DeleteColumns, onDeleteColumns, onHasDeletableColumn);
			AddWorksheetCommand(g, SpreadsheetCommands.DeleteRows, onDeleteRows, onHasDeletableRow);

			// Rows may be inserted only when row insertion is not protected and the selection is
			// whole rows or a block of cells; onInsertRow widens a block of cells to its rows.
			AddWorksheetCommand(g, SpreadsheetCommands.InsertRow, onInsertRow, worksheet
				=> (!worksheet.IsProtected(p => p.InsertRows))
				&& ((worksheet.Selection is FullRowRange) || (worksheet.Selection is CellsRange)));

			AddWorksheetCommand(g, SpreadsheetCommands.InsertColumn, onInsertColumn, worksheet
				=> (!worksheet.IsProtected(p => p.InsertColumns))
				&& ((worksheet.Selection is FullColumnRange) || (worksheet.Selection is CellsRange)));

			AddWorksheetCommand(g, SpreadsheetCommands.InsertCells, onInsertCells, WorksheetHelper.DefaultProtectionFunction);
			AddWorksheetCommand(g, SpreadsheetCommands.DeleteCells, onDeleteCells, WorksheetHelper.DefaultProtectionFunction);

			GridCommandHelper.AddRepeatableWorksheetCommandBinding(g, SpreadsheetEditingCommands.SetFormat, onSetFormat);

			AddWorksheetCommand(g, SpreadsheetCommands.IncreaseDecimal, onIncreaseDecimal, WorksheetHelper.FormatCellProtectionFunction);
			AddWorksheetCommand(g, SpreadsheetCommands.DecreaseDecimal, onDecreaseDecimal, WorksheetHelper.FormatCellProtectionFunction);

			g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.SortUp, OnSortUp, OnCanSort));
			g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.SortDown, OnSortDown, OnCanSort));
			g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.CustomSort, OnCustomSort, OnCanSort));

			g.MouseWheel += OnMouseWheel;
			g.CommandBindings.Add(new CommandBinding(ViewCommands.SetZoom, onSetZoom, WorksheetHelper.OnAlways));
			g.CommandBindings.Add(new CommandBinding(ViewCommands.SetZoom100, onSetZoom100, WorksheetHelper.OnAlways));
			g.CommandBindings.Add(new CommandBinding(ViewCommands.ZoomToSelection, onZoomToSelection, WorksheetHelper.OnHasSelection));

			g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.SelectRow, onSelectRow, WorksheetHelper.OnHasSelection));
			g.CommandBindings.Add(new CommandBinding(SpreadsheetCommands.SelectColumn, onSelectColumn, WorksheetHelper.OnHasSelection));

			var saveBinding = new CommandBinding(ApplicationCommands.Save);
			saveBinding.PreviewExecuted += onWillSave;
			g.CommandBindings.Add(saveBinding);

			saveBinding = new CommandBinding(ApplicationCommands.SaveAs);
			saveBinding.PreviewExecuted += onWillSave;
			g.CommandBindings.Add(saveBinding);

			// The two bindings make Ctrl+S reach the grid, yet a binding with neither CanExecute nor
			// Executed never runs its PreviewExecuted, and one that did would keep Save from the
			// window that saves: this handler commits the edit and lets Save go on.
			CommandManager.AddPreviewExecutedHandler(g, (sender, args) =>
			{
				if (args.Command == ApplicationCommands.Save || args.Command == ApplicationCommands.SaveAs)
					onWillSave(sender, args);
			});

			g.InputBindings.Add(new InputBinding(SpreadsheetCommands.InsertCurrentDate,
				new KeyGesture(Key.Oem1, ModifierKeys.Control)));

			g.InputBindings.Add(new InputBinding(SpreadsheetCommands.InsertCurrentTime,
				new KeyGesture(Key.Oem1, ModifierKeys.Shift | ModifierKeys.Control)));

			AddWorksheetCommand(g, SpreadsheetCommands.InsertCurrentDate, onInsertCurrentDate, WorksheetHelper.HasSelection);
			AddWorksheetCommand(g, SpreadsheetCommands.InsertCurrentTime, onInsertCurrentTime, WorksheetHelper.HasSelection);
		}

		/// <summary>
		/// Both delegates receive the sheet resolved from the sender, and both events are marked
		/// handled, so the command does not route on to an ancestor binding.
		/// </summary>
		private static void AddWorksheetCommand(UIElement g, ICommand command, Action<Worksheet> onExecute, Func<Worksheet, bool> onCanExecute)
		{
			g.CommandBindings.Add(new CommandBinding(command,
				(sender, args) =>
				{
					onExecute(getWorksheet(sender));
					args.Handled = true;
				},
				(sender, args) =>
				{
					args.CanExecute = onCanExecute(getWorksheet(sender));
					args.Handled = true;
				}));
		}

		private static void AddWorksheetCommand(UIElement g, ICommand command, ExecutedRoutedEventHandler onExecute,
			Func<Worksheet, bool> protectionFunction)
		{
			g.CommandBindings.Add(new CommandBinding(command, onExecute,
				(sender, args) =>
				{
					args.CanExecute = protectionFunction(getWorksheet(sender));
					args.Handled = true;
				}));
		}

		/// <summary>
		/// The date is kept with its time at midnight. The format is replaced only when the cell is
		/// not already in the Date category, so a custom date format survives.
		/// </summary>
		private static void onInsertCurrentDate(Worksheet worksheet)
		{
			worksheet.ActiveCell.Value = DateTime.Today;

			if ((worksheet.ActiveCell.Format == null) || (worksheet.ActiveCell.Format.Category != Core.FormatCategory.Date))
				worksheet.ActiveCell.Format = Core.Formats.ShortDate;
		}

		private static void onInsertCurrentTime(Worksheet ws)
		{
			// Adds the current time of day to the workbook's serial day zero, so the value carries
			// a time but no meaningful date; the Time format is applied unless the cell already
			// has a Time format.
			ws.ActiveCell.Value = ws.Workbook.DoubleToDateTime(0.0) + DateTime.Now.TimeOfDay;

			if ((ws.ActiveCell.Format == null) || (ws.ActiveCell.Format.Category != Core.FormatCategory.Time))
				ws.ActiveCell.Format = Core.Formats.Time;
		}

		private static void onWillSave(object sender, ExecutedRoutedEventArgs args)
		{
			// Only a WorksheetGrid may reach this handler; any other sender would fail the cast.
			var g = (WorksheetGrid)sender;

			CommitEdit(g, g);
		}

		/// <summary>
		/// Commits the text of a cell being edited and ends the edit, as the moves of Enter and the
		/// arrow keys do; Tab, Shift+Tab and saving go on after it.
		/// </summary>
		internal static void CommitEdit(object sender, UIElement grid)
		{
			// The edited cell is read from the sender but cleared on the grid. onWillSave passes
			// the same grid for both arguments.
			EditedCell edited = EditionElement.GetEditedCell((DependencyObject)sender);
			if (edited != null)
			{
				// Commits the text as a formula, so entered text is parsed just as Enter would
				// parse it.
				EditedCellResources.StopEditing(CommitType.Formula, edited);
				EditionElement.SetEditedCellFor(grid, null);
			}
		}

		private static void onSelectRow(object sender, ExecutedRoutedEventArgs args)
		{
			// Checked only in debug builds: selecting a row is not expected while a cell is being
			// edited.
			Contract.Assert(EditionElement.GetEditedCell((DependencyObject)sender) == null);

			var ws = getWorksheet(sender);

			ws.Selection = ws.Selection.ToFullRowRange();

			args.Handled = true;
		}

		/// <summary>
		/// Selects the whole sheet, every row with all its columns; the active cell stays.
		/// </summary>
		private static void onSelectAll(object sender, ExecutedRoutedEventArgs args)
		{
			var ws = getWorksheet(sender);

			// Spans row index 0 through CellAddress.MaxRowIndex, so the range covers every row the
			// sheet allows.
			ws.Selection = new FullRowRange(ws.Rows[0], ws.Rows[CellAddress.MaxRowIndex]);

			args.Handled = true;
		}

		private static void onSelectColumn(object sender, ExecutedRoutedEventArgs args)
		{
			var ws = getWorksheet(sender);

			ws.Selection = ws.Selection.ToFullColumnRange();

			args.Handled = true;
		}

		internal static void OnMouseWheel(object sender, MouseWheelEventArgs e)
		{
            // Returns early when the sender resolves to no sheet, leaving the event unhandled so
            // it can route on.
            var ws = getWorksheet(sender);

			if (ws == null)
				return;

			// If Control key down, interpret mouse wheel as zoom instrument, else scroll the sheet.
			if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
			{
				OnZoom(sender, e);
			}
			else
			{
				// Scrolls the bottom pane when the sheet is split and the top pane otherwise. The
				// amount is the system's lines-per-notch setting, applied as a number of rows
				// regardless of the size of Delta.
				var pane = ws.BottomLeftPane ?? ws.TopLeftPane;
				var scrollValue = pane.Top;
				// A negative Delta is the wheel turned toward the user, which moves down the
				// sheet. For example, with Top 20 and 3 lines per notch, turning down gives 23 and
				// turning up gives 17; if MinTop is 18, turning up gives 18 instead. Only upward
				// scrolling is clamped here.
				if (e.Delta < 0)
					scrollValue += System.Windows.SystemParameters.WheelScrollLines;
				else
				{
					scrollValue -= System.Windows.SystemParameters.WheelScrollLines;
					var min = pane.MinTop;
					if (scrollValue < min)
						scrollValue = min;
				}

				pane.Top = scrollValue;

				e.Handled = true;
			}
		}

		private static void OnZoom(object sender, MouseWheelEventArgs mouseWheelEventArgs)
		{
			var ws = getWorksheet(sender);
			// The sign of Delta gives the step direction: +1, 0 or -1.
			ws.View.ZoomScale = GetZoom(ws.View.ZoomScale, mouseWheelEventArgs.Delta.CompareTo(0));

			// Right order: first Worksheet.View.ZoomScale, then pane.EnsureVisible
			// If first pane.EnSureVisible -> zoom factor Top Left Cell is 100% (horizontal and vertical offset can't be accurate)
			var senderDependencyObject = (DependencyObject)sender;
			var pane = SpreadsheetElement.GetWorksheetPane(senderDependencyObject);
			// Keeps the active cell on screen after the zoom, but only when the wheel was turned
			// over the grid itself and a pane is attached to it.
			if (sender is WorksheetGrid && ws.ActiveCell != null && pane != null)
			{
				pane.EnsureVisible(ws.ActiveCell);
			}

			mouseWheelEventArgs.Handled = true;
		}

		private static int GetZoom(int zoomScale, int up)
		{
			//zoom scale S_00 to S_n elements SI = (10, 25, 40, ..., 85, 100, 115,..., 385, 400)
			// (SI[i+1] - SI[i]) = 15
			// SI[0] = 10
			// => SI[k] = S_0 + k * 15  (k ∊ ℕs) | N_s = {0, 1, 2, 3,...}
			var k = ((zoomScale - 10) / 15);
			k += up;
			k = 10 + 15 * k;
			k = Math.Max(Math.Min(k, 400), 10);
			return k;
		}

		/// <summary>
		/// The parameter is the zoom in percent, a number or its text.
		/// </summary>
		private static void onSetZoom(object sender, ExecutedRoutedEventArgs args)
		{
			// Convert.ToInt32 accepts an int or numeric text, parsed with the invariant culture,
			// and throws on text that is not a number.
			setZoom(sender, Convert.ToInt32(args.Parameter, System.Globalization.CultureInfo.InvariantCulture));
			args.Handled = true;
		}

		private static void onSetZoom100(object sender, ExecutedRoutedEventArgs args)
		{
			setZoom(sender, 100);
			args.Handled = true;
		}

		/// <summary>
		/// Zooms so that the selection fills the pane, and scrolls the pane to it. The pane's size
		/// is in the sheet's own pixels: Width * ZoomScale / 100 on the screen.
		/// </summary>
		private static void onZoomToSelection(object sender, ExecutedRoutedEventArgs args)
		{
			var ws = getWorksheet(sender);
			var pane = SpreadsheetElement.GetWorksheetPane((DependencyObject)sender);
			RangeAddress address = ws.Selection.Address;
			// The width runs from the left edge of the first column to the left edge of the column
			// after the last, so hidden or resized columns count at their actual widths.
			double width = ws.Columns.GetOffset(address.BottomRight.Column + 1) - ws.Columns.GetOffset(address.TopLeft.Column);
			double height = ws.Rows.GetOffset(address.BottomRight.Row + 1) - ws.Rows.GetOffset(address.TopLeft.Row);
			// Scales the current zoom by the smaller of the two fits. For example, a 1000 by 600
			// pane with a 500 by 100 selection at 100% gives min(2, 6) × 100 = 200%. A selection
			// of zero width or height divides by zero, and setZoom's clamp then applies to the
			// resulting cast.
			setZoom(sender, (int)(Math.Min(pane.Width / width, pane.Height / height) * ws.View.ZoomScale));
			// Moves the pane to the selection's top-left row and column, but never before MinTop
			// or MinLeft.
			pane.Top = Math.Max(pane.MinTop, address.TopLeft.Row);
			pane.Left = Math.Max(pane.MinLeft, address.TopLeft.Column);
			args.Handled = true;
		}

		/// <summary>
		/// Kept from 10 to 400 percent, as the wheel keeps it.
		/// </summary>
		private static void setZoom(object sender, int zoomScale)
		{
			getWorksheet(sender).View.ZoomScale = Math.Max(10, Math.Min(400, zoomScale));
		}

		private static void onMouseDown(object sender, MouseButtonEventArgs e)
		{
			// Only a double-click (or more) starts editing; single clicks are left to other
			// handlers.
			if (e.ClickCount > 1)
			{
				var ws = getWorksheet(sender);

				if (!ws.ActiveCell.CanBeEdited)
					SpreadsheetElement.OnProtectionViolation(sender as UIElement);
				else
				{
					// Starts an edit prefilled with the cell's formula or formatted value (see
					// GetActiveText), then moves keyboard focus into the editor.
					EditionElement.SetEditedCellFor(sender,
					   new EditedCell(SpreadsheetElement.GetWorksheetViewModel((DependencyObject)sender),
					   ws.ActiveCell,
					   GetActiveText(ws)));

					focusEditor(sender);
				}
			}
		}

		private static void focusEditor(object sender)
		{
			var grid = (FrameworkElement)sender;

			// The grid's Tag must be the ContentControl that hosts the editor. If it has no visual
			// child yet (its template is not applied), focus stays where it is.
			var tag = (ContentControl)grid.Tag;

			var count = VisualTreeHelper.GetChildrenCount(tag);

			if (count == 0)
				return;

			var child = (ContentPresenter)VisualTreeHelper.GetChild(tag, 0);
			((UIElement)child.ContentTemplate.FindName("editedCellTB", child)).Focus();
		}

		internal static string GetActiveText(Worksheet ws)
		{
			string text = null;

			// A formula wins over the value, so editing shows the formula rather than its result.
			// An empty cell yields null, not an empty string.
			var f = ws.ActiveCell.LocalizedFormula;

			if (f != null)
				text = f;
			else if (ws.ActiveCell.Value != null)
				text = ws.ActiveCell.FormulaFormattedValue;

			return text;
		}

		internal static void StopEditing(object sender, bool commit)
		{
			// Two cases: a TextBox sender is the in-grid editor and may commit its text, while a
			// WorksheetGrid sender just has every TextBox child removed.
			if (sender is TextBox)
			{
				var tb = (TextBox)sender;
				var g = (WorksheetGrid)tb.Parent;

				var ws = getWorksheet(tb.Parent);

				// Saved before the formula is assigned, so a circular reference can be undone.
				var oldFormula = ws.ActiveCell.Formula;
				var oldValue = ws.ActiveCell.Value;

				EditionElement.SetEditedCellFor(sender, null);

				if (commit)
				{
					try
					{
						ws.ActiveCell.Formula = tb.Text;
					}
					catch (CircularReferenceException)
					{
						MessageBox.Show(UIStringTable.CircularReference);
						// The value is restored first and the formula last, so a cell that held a
						// formula ends up holding it again.
						ws.ActiveCell.Value = oldValue;
						ws.ActiveCell.Formula = oldFormula;
					}
				}

				Debug.WriteLine("Removing editor " + tb);

				g.Children.Remove(tb);
				g.Focus();
				// Focus returns to the grid after the editor is removed, so keyboard navigation
				// continues from the grid.
				SpreadsheetElement.ForgetHightlightForAndClipboardMonitor(tb);
			}
			else if (sender is WorksheetGrid)
			{
				var g = (WorksheetGrid)sender;
				for (var i = 0; i < g.Children.Count; ++i)
				{
					if (g.Children[i] is TextBox)
					{
						Debug.WriteLine("Removing TextBox child");
						g.Children.RemoveAt(i);
						// RemoveAt shifts the next child into index i; stepping back keeps it from
						// being skipped.
						--i;
					}
				}
			}
		}

		private static void onTextInput(object sender, TextCompositionEventArgs e)
		{
			// Typing a character while no edit is open starts one in Enter mode, with that
			// character as the initial text.
			editActiveCell(sender, e.Text, EditionMode.Enter);
		}

		private static void editActiveCell(object sender, String text, EditionMode mode)
		{
			var senderDependencyObject = (DependencyObject)sender;
			var ws = getWorksheet(senderDependencyObject);
			var worksheetViewModel = getworksheetViewModel(senderDependencyObject);

			if (ws == null)
				return;

			if (ws.ActiveCell == null)
				return;

			if (!ws.ActiveCell.CanBeEdited)
			{
                SpreadsheetElement.OnProtectionViolation(sender as UIElement);
				return;
			}

			var editedCell = EditionElement.GetEditedCell((DependencyObject)sender);

			// When an edit is already open, the typed text is appended and the reference highlight
			// is moved to the end of the text; the caret start and end are both at the text
			// length.
			if (editedCell != null)
			{
				editedCell.Text += text;
				editedCell.Formula.updateHotReference(editedCell.Text.Length, editedCell.Text.Length);
			}
			else
			{
				// need to do this before setting EditedCell, hich raises NotifyPropertyChanged, which eventually leads to GridEditing.StopEditing on another grid
				SpreadsheetElement.ForgetHightlightForAndClipboardMonitor(sender);
				EditionElement.SetEditedCellFor(sender, new EditedCell(worksheetViewModel, ws.ActiveCell, text, mode));
				focusEditor(sender);
			}
		}

		private static WorksheetViewModel getworksheetViewModel(DependencyObject sender)
		{
			return WorksheetHelper.GetWorksheetViewModel(sender);
		}

		private static void onToggleEditionMode(object sender, ExecutedRoutedEventArgs args)
		{
			// F2 toggles the mode of an open edit. Otherwise it opens one in Edit mode, prefilled
			// with the cell's current text.
			var ws = SpreadsheetElement.GetWorksheet(sender);
			var editedCell = EditionElement.GetEditedCell((DependencyObject)sender);

			if (editedCell != null)
			{
				editedCell.ToggleEditionMode();
			}
			else
			{
				if (ws == null)
					return;

				// Unlike editActiveCell, this path does not check ActiveCell for null before using
				// it.
				if (!ws.ActiveCell.CanBeEdited)
				{
                    SpreadsheetElement.OnProtectionViolation(sender as UIElement);
					args.Handled = true;
				}
				else
				{
					editActiveCell(sender, GetActiveText(ws), EditionMode.Edit);
					args.Handled = true;
				}
			}		
		}

		private static Worksheet getWorksheet(object sender){
			return WorksheetHelper.GetWorksheet(sender);
		}

		static void onIncreaseDecimal(Worksheet worksheet)
		{
			if (worksheet.Selection == null)
				return;

			worksheet.Selection.IncreaseDecimal();
		}

		static void onDecreaseDecimal(Worksheet worksheet)
		{
			if (worksheet.Selection == null)
				return;

			worksheet.Selection.DecreaseDecimal();
		}



		static void onSetFormat(Worksheet worksheet, Object parameter)
		{
			// A parameter that is not a Format reaches SetCellValue as null.
			Core.Format f = parameter as Core.Format;

			worksheet.Selection.SetCellValue(CellProperty.Format, f);
		}

		internal static void OnCanSort(object sender, CanExecuteRoutedEventArgs args)
		{
			// Marked handled before the checks, so an early return leaves CanExecute at its
			// default false and no outer binding is consulted.
			args.Handled = true;

			var range = args.Parameter as Range;

			var worksheet = getWorksheet(sender);

			if (worksheet == null || worksheet.IsProtected(p => p.Sort))
				return;

			// An explicit Range parameter enables sorting even with no selection. Without one,
			// sorting needs a selection.
			if (range != null)
				args.CanExecute = true;
			else
				args.CanExecute = (worksheet.Selection != null);
		}

		private static void OnSortUp(object sender, ExecutedRoutedEventArgs args)
		{
            OnSortUpOrDown(sender, args, CellComparator.CompareCellsUp);
		}

		private static void OnSortDown(object sender, ExecutedRoutedEventArgs args)
		{
            OnSortUpOrDown(sender, args, CellComparator.CompareCellsDown);
		}

		private static void OnSortUpOrDown(object sender, ExecutedRoutedEventArgs args, Comparison<Cell> comparison)
		{
			Range rangeToSort;

			var index = 0;
			// A table or filter column sorts that table's or filter's data rows. The index is the
			// column's offset from the range's first column: for example, a table starting at
			// column index 3 and sorted on column index 5 compares the cells at index 2 of each
			// row.
			if (args.Parameter is TableColumn)
			{
				var tc = (TableColumn)args.Parameter;
				rangeToSort = tc.Table.RangeWithoutHeader;

				// we need to sort using the column index in this worksheet that is basically an index inside of the ranges of the rows
				index = (tc.Column.Index - tc.Table.Range.TopLeftCell.Column.Index);
			}
			else if (args.Parameter is FilterColumn)
			{
				var fc = (FilterColumn)args.Parameter;
				rangeToSort = fc.RangeWithoutHeader;

				// we need to sort using the column index in this worksheet that is basically an index inside of the ranges of the rows
				index = (fc.Column.Index - fc.Range.TopLeftCell.Column.Index);
			}
			else if (args.Parameter is Range)
				rangeToSort = (Range)args.Parameter;
			else
				rangeToSort = SpreadsheetElement.GetWorksheet(sender).Selection;

			if (rangeToSort != null)
                onSort(getWorksheet(sender), (r1, r2) => comparison(r1.Cells[index], r2.Cells[index]), RowOrColumn.Row, rangeToSort);

			args.Handled = true;
		}

		private static void OnCustomSort(object sender, ExecutedRoutedEventArgs args)
		{
			var worksheet = getWorksheet(sender);
			var range = worksheet.Selection;

			if (range == null)
				return;

			// The dialog starts with one condition on the first column. The sort runs on the
			// sheet's selection at the moment the dialog is confirmed.
			var sortState = new SortState(range);
			var sortCondition = new SortCondition(sortState) { Index = 0 };
			sortState.SortConditions.Add(sortCondition);

		    var csc = new CustomSortControl { DataContext = sortState };
		    WindowServices.ShowDialog<CustomSortControl>(csc, UIStringTable.Sort, sender as UIElement,
		        _ => worksheet.Selection.Sort(sortState.Compare, sortState.SortByColumn ? RowOrColumn.Column : RowOrColumn.Row),
		        o => false);

			args.Handled = true;
		}

		static void onSort(Worksheet worksheet, Comparison<PartialRowOrColumnRange> comparison, RowOrColumn rc, Range rangeToSort)
		{
			// A null argument falls back to the selection; if both are null, nothing is sorted.
			Range r = rangeToSort ?? worksheet.Selection;

			if (r == null)
				return;

			// A range touching a table is widened or narrowed to that table's data rows, so
			// headers never move. If several tables intersect, the last one in Tables is used.
			foreach (var table in worksheet.Tables)
			{
				if (Range.Intersects(table.Range, r))
				{ 
                    r = table.RangeWithoutHeader;
				}
			}

			r?.Sort(comparison, rc);
		}

		static void onInsertCells(object sender, ExecutedRoutedEventArgs args)
		{
			Worksheet worksheet = getWorksheet(sender);

			// Handled is set first, so every path below, including an empty selection, consumes
			// the command.
			args.Handled = true;

			if (worksheet.Selection == null)
				return;

			// Selection checks and insertion all run inside the scope, so the sheet reselects the
			// original addresses once the insertion is done.
			using (new StableScope(worksheet))
			{
				if (worksheet.Selection is FullColumnRange)
				{
					var fcr = (FullColumnRange)worksheet.Selection;
					// ColumnSpan counts columns, so the last index is Column + ColumnSpan - 1; for
					// example, Column 2 with span 3 inserts columns 2 to 4. The same arithmetic
					// applies to rows below.
					worksheet.InsertColumnRange(fcr.Column, fcr.Column + fcr.ColumnSpan - 1);
					return;
				}

				if (worksheet.Selection is FullRowRange)
				{
					var frr = (FullRowRange)worksheet.Selection;
					worksheet.InsertRowRange(frr.Row, frr.Row + frr.RowSpan - 1);
					return;
				}

				var sel = worksheet.Selection as CellsRange;

				// A parameter must be a CellMoveOrientationHint, and it skips the dialog; any
				// other parameter type fails the cast.
				if ((args.Parameter != null) && (sel != null))
				{
					worksheet.InsertCellsRange(sel.Address, (CellMoveOrientationHint)args.Parameter, sel);
					return;
				}

				var c = new InsertRangeControl();

				WindowServices.ShowDialog<InsertRangeControl>(c, AlroRia.UI.Internals.UIStringTable.Insert, sender as UIElement,
					_ =>
				{
					if (sel != null)
					{
						switch (c.Type)
						{
							case RangeInsertionType.EntireRow:
								worksheet.InsertRowRange(sel.ToFullRowRange().Address);
								break;
							case RangeInsertionType.EntireColumn:
								worksheet.InsertColumnRange(sel.ToFullColumnRange().Address);
								break;
							// Shifting down is passed as RightToLeft and shifting right as
							// LeftToRight, the same hint values used by the delete dialog below.
							case RangeInsertionType.ShiftCellsDown:
								worksheet.InsertCellsRange(sel.Address, CellMoveOrientationHint.RightToLeft, sel);
								break;
							case RangeInsertionType.ShiftCellsRight:
								worksheet.InsertCellsRange(sel.Address, CellMoveOrientationHint.LeftToRight, sel);
								break;
							default:
								throw new NotSupportedException();
						}
					}
				},
					o => false);
			}
		}

		static void onDeleteCells(object sender, ExecutedRoutedEventArgs args)
		{
			var worksheet = getWorksheet(sender);

			args.Handled = true;

			// A hint parameter deletes directly. A block of cells asks through a dialog. Whole
			// rows or columns are deleted outright. Any other selection, null included, throws
			// NotSupportedException.
			if ((args.Parameter != null) && (args.Parameter is CellMoveOrientationHint))
			{
				worksheet.DeleteRange(worksheet.Selection, (CellMoveOrientationHint)args.Parameter);
			}
			else if (worksheet.Selection is CellsRange)
			{
				var c = new DeleteRangeControl();
				var sel = ((CellsRange)worksheet.Selection);

				WindowServices.ShowDialog<DeleteRangeControl>(c, Internals.Resources.UIStringTable.Delete, sender as UIElement,
					_ =>
					{
						switch (c.Type)
						{
							case RangeDeletionType.EntireRow:
								worksheet.DeleteFullRange(sel.ToFullRowRange());
								break;
							case RangeDeletionType.EntireColumn:
								worksheet.DeleteFullRange(sel.ToFullColumnRange());
								break;
							case RangeDeletionType.ShiftCellsLeft:
								worksheet.DeleteRange(sel, CellMoveOrientationHint.LeftToRight);
								break;
							case RangeDeletionType.ShiftCellsUp:
								worksheet.DeleteRange(sel, CellMoveOrientationHint.RightToLeft);
								break;
							default:
								throw new NotSupportedException();
						}
					},
					o => false);
			}
			else
			{
				if (worksheet.Selection is FullRange)
					worksheet.DeleteFullRange((FullRange)worksheet.Selection);
				else
					throw new NotSupportedException();
			}
		}

		static void onInsertColumn(Worksheet worksheet)
		{
			var sel = worksheet.Selection;

			if (sel == null)
				return;

			// A block of cells is widened to its full columns, so inserting on B2:C5 inserts two
			// columns at B and C.
			if (sel is CellsRange)
				sel = ((CellsRange)sel).ToFullColumnRange();

			if (sel is FullColumnRange)
			{
				var fcr = (FullColumnRange)sel;
				using (new StableScope(worksheet))
					worksheet.InsertColumnRange(fcr.FirstColumn.Index, fcr.LastColumn.Index);
			}
		}

		static void onInsertRow(Worksheet worksheet)
		{
			var sel = worksheet.Selection;

			if (sel == null)
				return;

			// A block of cells is widened to its full rows, so inserting on B2:C5 inserts rows 2
			// to 5.
			if (sel is CellsRange)
				sel = ((CellsRange)sel).ToFullRowRange();

			if (sel is FullRowRange)
			{
				var frr = (FullRowRange)sel;
				using (new StableScope(worksheet))
					worksheet.InsertRowRange(frr.FirstRow.Index, frr.LastRow.Index);
			}
		}

		static bool always(Worksheet worksheet)
		{
			return true;
		}

		static void onDeleteRows(Worksheet worksheet)
		{
			if (worksheet.Selection == null)
				return;

			var sel = worksheet.Selection;

			if (sel is FullRowRange)
			{
				var frr = (FullRowRange)sel;

				worksheet.DeleteFullRange(frr);
				// After the deletion, the rows below have moved up, so this selects the single row
				// now at the first deleted index.
				worksheet.Selection = new FullRowRange(worksheet.Rows[frr.FirstRow.Index]);
			}
			else if (sel is CellsRange)
			{
				var cr = (CellsRange)sel;
				var oldSelAddress = cr.Address;

				worksheet.DeleteFullRange(cr.ToFullRowRange());

				// The selection is rebuilt at the same address, so it now covers the cells that
				// moved up into it.
				worksheet.Selection = CellsRange.Create(worksheet, oldSelAddress);
			}
		}

		static void onHideColumns(Worksheet worksheet)
		{
			hideOnUnhideColumns(worksheet, false);
		}

		static void onUnhideColumns(Worksheet worksheet)
		{
			hideOnUnhideColumns(worksheet, true);
		}

		static void hideOnUnhideColumns(Worksheet ws, bool value)
		{
			if (ws.Selection != null)
			{
				// The undo scope groups every column's change into one undo step.
				using (ws.Workbook.CreateUndoScope(StringTable.ColumnWidth))
					foreach (var c in ws.Selection.GetColumns())
					{
						c.IsVisible = value;

						// Unhiding a column whose width is zero would leave it invisible, so its
						// width is reset instead.
						if (value && (c.CharacterWidth == 0.0))
						{
							c.CharacterWidth = null; // Reset width - values were misterious
						}
					}
			}
		}

		static void onHideRows(object sender, ExecutedRoutedEventArgs args)
		{
			hideOnUnhideRows(sender, args, false);
		}

		static void onUnhideRows(object sender, ExecutedRoutedEventArgs args)
		{
			hideOnUnhideRows(sender, args, true);
		}

		static void hideOnUnhideRows(object sender, RoutedEventArgs args, bool value)
		{
			var worksheet = getWorksheet(sender);

			if (worksheet.Selection != null)
			{
				// Mirrors hideOnUnhideColumns for rows. This overload marks the event handled
				// itself, because it is registered as a routed handler.
				using (worksheet.Workbook.CreateUndoScope(StringTable.RowHeight))
					foreach (var r in worksheet.Selection.GetRows())
					{
						r.IsVisible = value;

						if (value && (r.Height == 0.0))
						{
							r.Height = null; // Reset height - values were misterious
						}
					}
			}

			args.Handled = true;
		}

		static void onDeleteColumns(Worksheet worksheet)
		{
			var sel = worksheet.Selection;

			FullColumnRange fcr = null;
			// A block of cells is widened to its full columns. Any other selection, null included,
			// leaves fcr null, and nothing is deleted.
			if (sel is FullColumnRange)
				fcr = (FullColumnRange)sel;

			if (sel is CellsRange)
				fcr = ((CellsRange)worksheet.Selection).ToFullColumnRange();

			if (fcr != null)
			{
				using (new StableScope(worksheet))
					worksheet.DeleteFullRange(fcr);
			}			
		}

		static bool onHasDeletableRow(Worksheet worksheet)
		{
			// Deletion needs a sheet and a selection, and row deletion must not be protected. Only
			// a block of cells or whole rows qualifies; whole columns do not.
			if (worksheet == null || worksheet.Selection == null || worksheet.IsProtected(p => p.DeleteRows))
				return false;

			var range = worksheet.Selection;

			if (range != null)
			{
				if (range is CellsRange)
					return true;

				if (range is FullRowRange)
					return true;
			}

			return false;
		}

		static bool onHasDeletableColumn(Worksheet worksheet)
		{
			// Same rule as onHasDeletableRow, with column protection and whole columns.
			if (worksheet == null || worksheet.Selection == null || worksheet.IsProtected(p => p.DeleteColumns))
				return false;

			var range = worksheet.Selection;

			if (range == null)
				return false;

			if (range is CellsRange)
				return true;

			if (range is FullColumnRange)
				return true;

			return false;
		}

		static void onSplitCells(Worksheet worksheet)
		{
			worksheet.Unmerge(worksheet.Selection);
		}

		internal static void OnHasMergeableSelection(object sender, CanExecuteRoutedEventArgs args)
		{
			args.Handled = true;

			var worksheet = getWorksheet(sender);

			if (worksheet == null)
				return;

			var range = worksheet.Selection;

			if (range == null)
			{
				return;
			}

			// Merging is refused when the selection overlaps any table.
			foreach (var table in worksheet.Tables)
				if (Range.Intersects(table.Range, range))
					return;

			args.CanExecute = true;
		}

		static void onMergeCellsAndCenter(object sender, ExecutedRoutedEventArgs args)
		{
			var worksheet = getWorksheet(sender);

			// The merge and the centering share one undo scope, so a single undo reverts both.
			using (worksheet.CreateUndoScope(UIStringTable.Merge))
			{
				worksheet.Merge(worksheet.Selection);
				worksheet.Selection.SetCellValue(CellProperty.HorizontalAlignment, HorizontalCellAlignment.Center);
			}
		}

		static void onMergeCellsAcross(object sender, ExecutedRoutedEventArgs args)
		{
			var worksheet = getWorksheet(sender);

			worksheet.MergeAcross(worksheet.Selection);
		}

		static void onMergeCells(object sender, ExecutedRoutedEventArgs args)
		{
			var worksheet = getWorksheet(sender);

			worksheet.Merge(worksheet.Selection);
		}

		static void onClear(object sender, ExecutedRoutedEventArgs args)
		{
			// workaround to prevent grid that doesn't have the focus incorrectly responds to a clear action
			if (sender != args.Source)
				return;

			if (sender != Keyboard.FocusedElement)
				return;

			SpreadsheetElement.ForgetHightlightForAndClipboardMonitor(sender);

			var worksheet = getWorksheet(sender);

			// On a protected sheet nothing is cleared, but the command is still consumed.
			if (!worksheet.IsProtected())
				worksheet.Selection.ClearValues();

			args.Handled = true;
		}

		static void onFill(object sender, ExecutedRoutedEventArgs args)
		{
			var worksheet = getWorksheet(sender);
			var sel = worksheet.Selection as CellsRange;

			if (sel == null)
				return;

			// The parameter must be a NavigationDirection. The source cells are the slice on the
			// side opposite the fill, such as the top edge when filling down.
			var destination = (NavigationDirection)args.Parameter;

			var cells = sel.GetSlice(destination.GetOpposite());

			var autoFill = new AutoFill(cells, sender as UIElement);

			int spans;

			switch (destination)
			{
				case NavigationDirection.Down:
				case NavigationDirection.Up:
					spans = sel.RowSpan;
					break;
				case NavigationDirection.Left:
				case NavigationDirection.Right:
					spans = sel.ColumnSpan;
					break;
				default:
					throw new NotSupportedException();
			}

			// The source slice is one row or column, so the target is the rest. Filling five rows
			// down copies into four. A single row or column gives zero, and the handler returns
			// without marking the command handled.
			--spans;

			if (spans == 0)
				return;

			autoFill.SetTarget(destination, spans);

			autoFill.Apply();

			args.Handled = true;
		}

		static void onDefineName(object sender, ExecutedRoutedEventArgs args)
		{
			var worksheet = getWorksheet(sender);
			var nnc = new NewDefinedNameControl();

			// The new name is prefilled to refer to the selection. It is added on confirm only if
			// the workbook accepts the name for this sheet; otherwise the dialog's input is
			// dropped.
			var dn = new DefinedName(worksheet.Workbook){ Formula = worksheet.Selection.FullLabel };

			nnc.DataContext = dn;

			WindowServices.ShowDialog<NewDefinedNameControl>(nnc, UIStringTable.NewName, sender as UIElement,
				_ =>
				{
					if (worksheet.Workbook.IsValidName(dn.Name, worksheet))
						worksheet.Workbook.AddDefinedName(dn);
				},
				o => false);

			args.Handled = true;
		}

		static void onFormatCells(object sender, ExecutedRoutedEventArgs args)
		{
			var src = new StyleRecordControl();
			var fe = (FrameworkElement)sender;

			var worksheet = getWorksheet(sender);

            if (worksheet.Selection == null)
			    return;

			if (worksheet.Workbook.Theme != null)
				DrawingElement.SetColorScheme(src, worksheet.Workbook.Theme.ColorScheme);

			// The dialog edits a clone of the selection's formatting, or of a blank record when
			// the selection has none, so cancelling leaves the cells unchanged.
			var styleRecord = worksheet.Selection.GetFormattingRecord() ?? new CellFormattingRecord();
			src.DataContext = new RangeFormatter(styleRecord.Clone(), worksheet.Selection);
			SpreadsheetElement.SetWorkbook(src, worksheet.Workbook);
			DrawingElement.SetTheme(src, worksheet.Workbook.Theme);
			SpreadsheetElement.SetWorkbook(src, worksheet.Workbook);

			var requestedTabItem = args.Parameter as string;

			// A string parameter opens the matching tab; any other text keeps the dialog's default
			// tab.
			if (requestedTabItem != null)
				switch (requestedTabItem)
				{
					case "Font":
						src.FontTabItem.IsSelected = true;
						break;
					case "Alignment":
						src.AlignmentTabItem.IsSelected = true;
						break;
					case "Borders":
						src.BordersTabItem.IsSelected = true;
						break;
				}

			WindowServices.ShowDialog<StyleRecordControl>(src, UIStringTable.FormatCell, fe,
				_ =>
				{
					var rf = (RangeFormatter)src.DataContext;

					// Applied to the selection as it stands when the dialog is confirmed.
					rf.Apply(worksheet.Selection);
				},
				o => false);

			args.Handled = true;
		}

		static void onEscape(object sender, ExecutedRoutedEventArgs args)
		{
			SpreadsheetElement.ForgetHightlightForAndClipboardMonitor(sender);

			// Clearing the attached edited cell ends the edit without CommitEdit, so the typed
			// text is discarded.
			EditionElement.SetEditedCellFor(sender, null);

			args.Handled = true;
		}
	}
}
