using System;
using System.ComponentModel;
using System.Linq;
using AlroRia.Spreadsheet.Parsing;
using AlroRia.Spreadsheet.UI.Internals.Resources;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// The text of a cell while it is edited, shared by the grid and the formula bar, until it is
	/// committed to the cell or dropped. Raises "Text" when the text is set and "Formula.Text"
	/// when the formula rewrote it (a reference was clicked, moved or resized).
	/// </summary>
	public class EditedCell : INotifyPropertyChanged
	{
		private string _text;
		private EditionMode _mode;
		private bool _refusesSuggestions;

		/// <summary>
		/// Set before a click inserts a reference, so the frame of that reference takes the mouse
		/// capture when it appears and the drag goes on extending it.
		/// </summary>
		internal bool _wantsCapture;

		public EditedCell(WorksheetViewModel viewModel, Cell cell, string text, EditionMode mode = EditionMode.Enter)
		{
			ViewModel = viewModel;
			Cell = cell;
			_mode = mode;
			Formula = new Formula(cell.Worksheet);
			Formula.PropertyChanged += onFormulaPropertyChanged;
			Text = text;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public WorksheetViewModel ViewModel { get; private set; }

		public Cell Cell { get; private set; }

		public Formula Formula { get; private set; }

		/// <summary>
		/// Never null: no text is the empty string.
		/// </summary>
		public string Text
		{
			get { return _text; }
			set
			{
				value = value ?? string.Empty;
				// Typing more takes suggestions again after one was refused.
				if (_text != null && value.Length > _text.Length)
					_refusesSuggestions = false;
				_text = value;
				Formula.Parse(value);
				NotifyPropertyChanged("Text");
			}
		}

		public EditionMode Mode
		{
			get { return _mode; }
			private set
			{
				_mode = value;
				NotifyPropertyChanged("Mode");
			}
		}

		/// <summary>
		/// Whether a click on the grid inserts a reference instead of ending the edit.
		/// </summary>
		public bool AcceptsPoint
		{
			get { return Formula.AcceptsPoint; }
		}

		/// <summary>
		/// A formula ("=" and more) that does not parse.
		/// </summary>
		public bool HasError
		{
			get
			{
				if (!_text.StartsWith("=") || _text.Length == 1)
					return false;
				try
				{
					new GenericParser().Parse(_text.Substring(1), Cell.Worksheet);
					return false;
				}
				catch (ParseException)
				{
					return true;
				}
			}
		}

		/// <summary>
		/// Set when Backspace or Delete turned the suggestion down.
		/// </summary>
		public bool RefusesSuggestions
		{
			get { return _refusesSuggestions; }
			set
			{
				_refusesSuggestions = value;
				NotifyPropertyChanged("Text");
			}
		}

		/// <summary>
		/// While text (not a formula) is typed in Enter mode, the rest of the first text of the
		/// column that starts with it, in any case; e.g. "ap" with "Apple" above gives "ple".
		/// Null for none.
		/// </summary>
		public string SuggestionRemainingText
		{
			get
			{
				if (_refusesSuggestions || _mode != EditionMode.Enter || _text.Length == 0 || _text.StartsWith("="))
					return null;
				string match = Cell.Column.GetCells().Select(c => c.Value as string)
					.FirstOrDefault(v => v != null && v.Length > _text.Length && v.StartsWith(_text, StringComparison.CurrentCultureIgnoreCase));
				return match == null ? null : match.Substring(_text.Length);
			}
		}

		/// <summary>
		/// F2: Enter mode moves between cells with the arrow keys, Edit mode moves the caret.
		/// </summary>
		public void ToggleEditionMode()
		{
			Mode = _mode == EditionMode.Enter ? EditionMode.Edit : EditionMode.Enter;
		}

		/// <summary>
		/// Writes the text into the cell, with the suggestion when it is the edited text. A formula
		/// that does not parse or refers to its own cell is refused with a message, and the cell
		/// stays as it was; a typed date, time or percentage gets its format. A value the cell's
		/// validation does not accept is told by its error alert, when it shows one, and taken back
		/// (undone) when the alert refuses it.
		/// </summary>
		public void Commit(string text)
		{
			if (text == _text && SuggestionRemainingText != null)
				text += SuggestionRemainingText;
			try
			{
				Cell.LocalizedFormula = text;
				DataValidation validation = Cell.DataValidation;
				if (validation != null && validation.ShowErrorMessage && !validation.IsValid(Cell) && !keepsInvalidValue(validation))
				{
					Cell.Workbook.Undo(null);
					Cell.Workbook.UndoManager.RedoStack.Clear();
				}
			}
			catch (CircularReferenceException)
			{
				showMessage(UIStringTable.CircularReference);
			}
			catch (ParseException)
			{
				showMessage(UIStringTable.FormulaHasErrors);
			}
		}

		private static void showMessage(string message)
		{
			System.Windows.MessageBox.Show(message);
		}

		/// <summary>
		/// The error alert of a validation, by its style: Stop refuses the value, Warning asks
		/// whether to keep it, Information tells and keeps it.
		/// </summary>
		private static bool keepsInvalidValue(DataValidation validation)
		{
			string error = string.IsNullOrEmpty(validation.Error) ? UIStringTable.InvalidValue : validation.Error;
			string title = string.IsNullOrEmpty(validation.ErrorTitle) ? UIStringTable.DataValidation : validation.ErrorTitle;
			switch (validation.ErrorStyle)
			{
				case DataValidationErrorStyle.Stop:
					System.Windows.MessageBox.Show(error, title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Stop);
					return false;
				case DataValidationErrorStyle.Warning:
					return System.Windows.MessageBox.Show(error + Environment.NewLine + UIStringTable.KeepInvalidValue, title,
						System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Warning) == System.Windows.MessageBoxResult.Yes;
				default:
					System.Windows.MessageBox.Show(error, title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
					return true;
			}
		}

		private void onFormulaPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName != "Text")
				return;
			_text = Formula.Text;
			NotifyPropertyChanged("Text");
			NotifyPropertyChanged("Formula.Text");
		}

		private void NotifyPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
