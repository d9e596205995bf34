using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using AlroRia.UI;
using AlroRia.Spreadsheet.UI.Internals;
using AlroRia.Spreadsheet.UI.Internals.Resources;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// Interaction logic for WorkbookResources.xaml
	/// </summary>
	public partial class WorkbookResources : ResourceDictionary
	{
		public WorkbookResources()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clears any cell being edited before the sheet list changes, then appends the new sheet
		/// at index Count, after the last one, and makes it the active sheet.
		/// </summary>
		void OnInsertWorksheet(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
		{
			Workbook workbook = SpreadsheetElement.GetWorkbook((DependencyObject)sender);
			if (workbook == null) return;

			EditionElement.SetEditedCellFor(sender, null);
			EditionElement.SetEditedCellFor(sender, null);
			Worksheet worksheet = workbook.InsertWorksheet(workbook.Sheets.Count);
			workbook.View.ActiveSheet = worksheet;
		}
		void OnHideWorksheet(object sender, ExecutedRoutedEventArgs args)
		{
			// Only a Worksheet parameter is hidden and marked handled; anything else leaves the
			// event open to other handlers.
			Worksheet worksheet = args.Parameter as Worksheet;
			if (worksheet != null)
			{
				worksheet.IsVisible = false;
				args.Handled = true;
			}
		}

		#region Commands
		void OnMoveToFirst(object sender, ExecutedRoutedEventArgs args)
		{
			ListBox listBox = (ListBox)args.Source;
			if (listBox.Items.Count == 0) return;
			listBox.SelectedIndex = 0;
			listBox.ScrollIntoView(listBox.Items[0]);
			args.Handled = true;
		}
		void OnMoveToNext(object sender, ExecutedRoutedEventArgs args)
		{
			ListBox listBox = (ListBox)args.Source;
			// At the last item this is a no-op, and the event stays unhandled.
			if (listBox.Items.Count == 0 || listBox.SelectedIndex == listBox.Items.Count -1 ) return;
			listBox.SelectedIndex += 1;
			listBox.ScrollIntoView(listBox.SelectedItem);
			args.Handled = true;
		}
		void OnMoveToPrevious(object sender, ExecutedRoutedEventArgs args)
		{
			ListBox listBox = (ListBox)args.Source;
			// At the first item this is a no-op, and the event stays unhandled.
			if (listBox.Items.Count == 0 || listBox.SelectedIndex == 0) return;
			listBox.SelectedIndex -= 1;
			listBox.ScrollIntoView(listBox.SelectedItem);
			args.Handled = true;
		}
		void OnMoveToLast(object sender, ExecutedRoutedEventArgs args)
		{
			ListBox listBox = (ListBox)args.Source;
			if (listBox.Items.Count == 0) return;
			listBox.SelectedIndex = listBox.Items.Count - 1;
			listBox.ScrollIntoView(listBox.SelectedItem);
			args.Handled = true;
		}
		void OnMoveToWorksheet(object sender, ExecutedRoutedEventArgs args)
		{
			Worksheet worksheet = (Worksheet)args.Parameter;
			worksheet.Workbook.View.ActiveSheet = worksheet;
			args.Handled = true;
		}

		void OnMoveOrCopySheet(object sender, ExecutedRoutedEventArgs args)
		{
			Sheet sheet = (Sheet)args.Parameter;
			// Running this while sheets are protected is treated as an error, not a silent no-op.
			if (sheet.Workbook.AreSheetsProtected) throw new InvalidOperationException();
			args.Handled = true;

			MoveOrCopySheetControl control = new MoveOrCopySheetControl(sheet);

			// "Insert before" combobox selection is the index of
			// the sheet to insert before
			int oldIndex = sheet.Workbook.Sheets.IndexOf(sheet);
			control.SelectedIndex = oldIndex;

			WindowServices.ShowDialog<AlroRia.Spreadsheet.UI.MoveOrCopySheetControl>(control, UIStringTable.MoveOrCopy, sender as UIElement,
					delegate(object param) 
					{
						int newIndex = control.SelectedIndex;
						if (control.CreateACopy)
						{
							// The copy's name comes from the pattern Name + "({0})", with 1 passed
							// as the starting number.
							Worksheet worksheet = new Worksheet(sheet.Workbook, sheet.Workbook.GetAvailableName(1, sheet.Name + "({0})"));
							sheet.Workbook.Sheets.Insert(newIndex, worksheet);	// Insert it first because CopyFrom will access the index
							// Only a Worksheet source has its content copied; any other Sheet kind
							// gives an empty worksheet.
							if (sheet is Worksheet) worksheet.CopyFrom( (Worksheet)sheet, new PasteInfo(RangeFunctions.ApplyAll, false, false ) );
							sheet.Workbook.View.ActiveSheet = worksheet;
						}
						else 
						{
							// Don't bother if not actually moving.
							if (oldIndex == newIndex) return;

							// Compensate for the fact that the list already includes the sheet to move
							if (newIndex > oldIndex) newIndex--;
							// Example: with the sheet at 1 and "insert before" at 4, this calls
							// Move(1, 3), which puts it just before the sheet that was at 4.
							sheet.Workbook.Sheets.Move(oldIndex, newIndex);
						}
					}, 
					delegate(MoveOrCopySheetControl o)
					{
						return false;	// MoveOrCopySheetControl is unable to give an invalid state
					});
		}

		void OnMoveTo(object sender, ExecutedRoutedEventArgs args)
		{
			object param = args.Parameter;
			if (param is Cell)
			{
				MoveTo((Cell)param);
				args.Handled = true;
			}
			else
			{
				// The address has the form Name!Ref, and the name may be quoted, as in 'My
				// Sheet'!A1. The quotes are removed by dropping the first and last characters.
				string address = (string)args.Parameter;

				// Find if there's a worksheet with this name
				string[] parts = address.Split('!');
				string worksheetName = parts[0];
				if (worksheetName[0] == '\'')
				{
					worksheetName = worksheetName.Substring(1, worksheetName.Length - 2);
				}

				
				// Unlike the other handlers, the workbook here comes from the sender's
				// DataContext.
				Workbook workbook = (Workbook)((FrameworkElement)sender).DataContext;
				Worksheet worksheet = workbook.GetWorksheet(worksheetName);
				if (worksheet == null)
				{
					MessageBox.Show(AlroRia.Spreadsheet.UI.Internals.Resources.UIStringTable.ReferenceIsNotValid);
					return;
				}
				Range range = worksheet.GetRange(parts[1]);
				// An unknown sheet shows a message, but a reference that doesn't resolve is
				// silently ignored.
				if (range == null) return;
				MoveTo(range.FirstCell);
				args.Handled = true;
			}
		}

		/// <summary>
		/// Sets the active cell and selection on the target sheet, then switches to that sheet.
		/// </summary>
		static void MoveTo(Cell cell)
		{
			cell.Worksheet.ActiveCell = cell;
			cell.Worksheet.Selection = new SingleCellRange(cell);

			cell.Worksheet.Workbook.View.ActiveSheet = cell.Worksheet;

			// Make it sure that this worksheet is visible, because the hyperlink could be in a worksheet that is hidden
			// Showing it will show a dialog, but it's better than letting it forever disabled and invisible to the user
			cell.Worksheet.IsVisible = true;
		}

		void OnAlways(object sender, CanExecuteRoutedEventArgs args)
		{
			args.CanExecute = true;
			args.Handled = true;
		}
		void OnUnhide(object sender, ExecutedRoutedEventArgs args)
		{
			Worksheet worksheet = args.Parameter as Worksheet;
			if (worksheet != null)
			{
				UnhideControl control = new UnhideControl();

				List<Worksheet> list = new List<Worksheet>();
				foreach (Worksheet sheet in worksheet.Workbook.Sheets)
					if (!sheet.IsVisible)
						list.Add(sheet);

				control.DataContext = list;
				// Preselects the first hidden sheet.
				control.Worksheets.SelectedIndex = 0;

				AlroRia.UI.WindowServices.ShowDialog<AlroRia.Spreadsheet.UI.UnhideControl>(control, UIStringTable.Unhide, sender as UIElement,
						delegate(object param) {
							Worksheet sheet = control.Worksheets.SelectedItem as Worksheet;
							if (sheet != null)
							{
								sheet.IsVisible = true;
								sheet.Workbook.View.ActiveSheet = sheet;
							}
						}, 
						delegate(AlroRia.Spreadsheet.UI.UnhideControl o)
						{
							return false;	// UnhideControl is unable to give an invalid state
						});
			}
		}
		/// <summary>
		/// With no hidden sheets the event is left unhandled, so Unhide stays unavailable.
		/// </summary>
		void OnCanUnhide(object sender, CanExecuteRoutedEventArgs args)
		{
			Worksheet worksheet = args.Parameter as Worksheet;
			if (worksheet != null)
			{
				if (worksheet.Workbook.AreSheetsProtected)
				{
					args.CanExecute = false;
					args.Handled = true;
					return;
				}

				foreach (Worksheet sheet in worksheet.Workbook.Sheets)
					if (!sheet.IsVisible)
					{
						args.Handled = true;
						args.CanExecute = true;
					}
			}
		}
	  #endregion

		void OnGridPreviewKeyDown(object sender, KeyEventArgs args)
		{
			switch (args.Key)
			{
				case Key.Return:
				case Key.Escape:
					TextBox textBox = args.OriginalSource as TextBox;
					if (textBox == null) return;
					// Only text boxes tagged "definedName" get the two-step focus move below;
					// every other Return or Escape keeps its normal behaviour.
					if (textBox.Tag as string != "definedName") return;

					// Only works when we're inside a popup -- when editing a sheet directly
					// this code would break things, but Return/Escape already work ok as
					// text editing commands on cells
			
					// First evaluate the textbox
					FrameworkElement element = (FrameworkElement)Keyboard.FocusedElement;
					if (element == null) return;
					element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));

					// Now go back to the grid
					element = (FrameworkElement)Keyboard.FocusedElement;
					if (element == null) return;
					element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));

					break;
			}
		}

		void OnGridKeyDown(object sender, KeyEventArgs e)
		{
			// Reacts only to Ctrl combinations. Key.Next is PageDown and moves forward; Key.Prior
			// is PageUp and moves back.
			if ((e.KeyboardDevice.Modifiers & ModifierKeys.Control) == 0) return;

			switch (e.Key)
			{
				case Key.Next:
					{
						Workbook workbook = SpreadsheetElement.GetWorkbook((DependencyObject)sender);
						workbook.View.ActiveSheet = workbook.GetNextVisibleSheet(1);
						e.Handled = true;
					}
					break;
				case Key.Prior:
					{
						Workbook workbook = SpreadsheetElement.GetWorkbook((DependencyObject)sender);
						workbook.View.ActiveSheet = workbook.GetNextVisibleSheet(-1);
						e.Handled = true;
					}
					break;
			}
		}
		void OnIsNotProtected(object sender, CanExecuteRoutedEventArgs e)
		{
			Workbook workbook = SpreadsheetElement.GetWorkbook((DependencyObject)sender);
			// With no workbook the event is left unhandled.
			if (workbook == null) return;
			e.CanExecute = !workbook.AreSheetsProtected;
			e.Handled = true;
		}
		void OnCanHideWorksheet(object sender, CanExecuteRoutedEventArgs e)
		{
			Workbook workbook = SpreadsheetElement.GetWorkbook((DependencyObject)sender);
			if (workbook == null) return;
			e.CanExecute = !workbook.AreSheetsProtected;
			// Hiding is refused when only one visible sheet is left, so at least one sheet always
			// stays visible.
			if (e.CanExecute) e.CanExecute = workbook.Sheets.Count(delegate(Sheet sh) { return sh.IsVisible; }) > 1;
			e.Handled = true;
		}
		/// <summary>
		/// Scroll updates are deferred while the thumb is dragged. onDoScrollUpdate clears the flag
		/// when the drag completes.
		/// </summary>
		void onDeferScrollUpdate(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
		{
			WorksheetViewModel worksheetViewModel = SpreadsheetElement.GetWorksheetViewModel((DependencyObject)sender);
			if (worksheetViewModel == null) return;
			worksheetViewModel.DeferScrollUpdate = true;
		}
		void onDoScrollUpdate(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
		{
			WorksheetViewModel worksheetViewModel = SpreadsheetElement.GetWorksheetViewModel((DependencyObject)sender);
			if (worksheetViewModel == null) return;
			worksheetViewModel.DeferScrollUpdate = false;
		}

		void OnScrollBarButtonClick(object sender, RoutedEventArgs e)
		{
			System.Windows.Controls.Primitives.ScrollBar scrollBar = (System.Windows.Controls.Primitives.ScrollBar)sender;
			System.Windows.Controls.Primitives.ButtonBase button = (System.Windows.Controls.Primitives.ButtonBase)e.OriginalSource;
			// Normally the click is handled by the internal logic of ScrollBar based on the LineUp/Down/etc commands

			// But when the Value is at the max value, clicking LineDown should go one more and move the
			// actual scrolling value.
			// Since scrolling panes go a little off boundaries, the scrollbar also goes a little off-boundaries
			// so at the very bottom, there is enough space to go one more. But since our scrollbars are linked to
			// grid portions through a converter that goes through the totalColSize, and this total is less then the
			// maximum displayble value, these two values differ, and from the user's viewpoint, the scrollbar is blocked.
			if (scrollBar.Value < scrollBar.Maximum) return;

			Workbook workbook = (Workbook)scrollBar.DataContext;
			Worksheet sheet = (Worksheet)workbook.View.ActiveSheet;
			
			// Only LineDown and LineRight push past the end, by one step of Top or Left. LineUp
			// and LineLeft at Maximum do nothing here.
			if (button.Command == System.Windows.Controls.Primitives.ScrollBar.LineDownCommand)
			{
				sheet.ScrollPane.Top++;
			}
			if (button.Command == System.Windows.Controls.Primitives.ScrollBar.LineRightCommand)
			{
				sheet.ScrollPane.Left++;
			}

		}
	}


}
