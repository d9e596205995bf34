using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using AlroRia.Core;
using AlroRia.Drawing;
using AlroRia.Spreadsheet.Collections;
using AlroRia.Spreadsheet.Internals;
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The sheets of a document and the calculation of their formulas.
	/// </summary>
	public class Workbook : IWorkbook
	{
		private readonly SpreadsheetDocument _document;
		private readonly SheetCollection _sheets;
		private readonly WorkbookView _view;
		private readonly CalculationProperties _calculationProperties;
		// Every cell holding a formula, to find the dependents of a changed cell.
		private readonly HashSet<Cell> _formulaCells = new HashSet<Cell>();
		private readonly ObservableCollection<DefinedName> _definedNames = new ObservableCollection<DefinedName>();
		private readonly List<ExternalLink> _externalLinks = new List<ExternalLink>();
		private StyleSheet _styleSheet;
		private CellStyle _normalStyle;
		private SharedStrings _sharedStrings;
		private UndoManager _undoManager;
		private Theme _theme;
		private readonly ObservableCollection<TableDefinedName> _tableDefinedNames = new ObservableCollection<TableDefinedName>();
		// While above 0, changes recompute nothing (loading).
		private int _notificationsSuspended;

		internal Workbook(SpreadsheetDocument document)
			: this(document, true)
		{
		}

		/// <summary>
		/// A new workbook of a document starts with three empty worksheets, the first one active.
		/// </summary>
		protected Workbook(SpreadsheetDocument document, bool addWorksheets)
		{
			_document = document;
			_sheets = new SheetCollection(this);
			_view = new WorkbookView(this);
			_calculationProperties = new CalculationProperties(this);
			if (addWorksheets)
				for (int i = 0; i < 3; i++)
					AddWorksheet();
			_definedNames.CollectionChanged += (sender, e) =>
			{
				foreach (Cell cell in _formulaCells)
					cell.RefreshPrecedents();
				if (RecalcOnNewName && IsAutomatic)
					Calculate();
			};
		}

		public SpreadsheetDocument Document { get { return _document; } }
		public SheetCollection Sheets { get { return _sheets; } }
		public WorkbookView View { get { return _view; } }
		public CalculationProperties CalculationProperties { get { return _calculationProperties; } }

		/// <summary>
		/// The code name of the workbook; null until set.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// The theme of the document (colours and fonts); the default Office theme until one is
		/// set, made when first read.
		/// </summary>
		public Theme Theme
		{
			get { return _theme ?? (_theme = BuiltInThemes.DefaultTheme); }
			set { _theme = value; }
		}

		/// <summary>
		/// The theme's colours.
		/// </summary>
		public ColorScheme ColorScheme
		{
			get { return Theme.ColorScheme; }
		}

		public StyleSheet StyleSheet
		{
			get { return _styleSheet ?? (_styleSheet = new StyleSheet()); }
		}

		/// <summary>
		/// The cell styles the user defined or changed.
		/// </summary>
		public IEnumerable<CellStyle> Styles
		{
			get { return StyleSheet.Styles; }
		}

		/// <summary>
		/// The built-in styles every workbook has: Normal, with the default formatting.
		/// </summary>
		public IEnumerable<CellStyle> BuiltInStyles
		{
			get
			{
				if (_normalStyle == null)
				{
					_normalStyle = new CellStyle();
					_normalStyle.SetBuiltInId(0, this);
					_normalStyle.Record = new StyleFormattingRecord();
				}
				yield return _normalStyle;
			}
		}

		public SharedStrings SharedStrings
		{
			get { return _sharedStrings ?? (_sharedStrings = new SharedStrings()); }
			set { _sharedStrings = value; }
		}

		/// <summary>
		/// Adding a name recomputes the workbook unless RecalcOnNewName is false (as while
		/// loading).
		/// </summary>
		public IList<DefinedName> DefinedNames { get { return _definedNames; } }
		public bool RecalcOnNewName { get; set; } = true;

		public IList<ExternalLink> ExternalLinks { get { return _externalLinks; } }

		/// <summary>
		/// Whether changes may be undone; false while a document is loaded.
		/// </summary>
		public bool IsUndoEnabled { get; private set; } = true;

		public bool IsValid
		{
			get { return _sheets.OfType<Worksheet>().All(w => w.IsValid); }
		}

		/// <summary>
		/// The cells kept by every worksheet.
		/// </summary>
		public IEnumerable<Cell> GetCells()
		{
			return _sheets.OfType<Worksheet>().SelectMany(w => w.GetCells());
		}

		/// <summary>
		/// Registers with the style sheet the formatting used by cells, rows and columns, so that
		/// it lists every record in use.
		/// </summary>
		public void CheckFormattingRecords()
		{
			foreach (Worksheet worksheet in _sheets.OfType<Worksheet>())
				foreach (CellFormattingRecord record in worksheet.GetCells().Select(c => c.FormattingRecord)
					.Concat(worksheet.Rows.Select(r => r.FormattingRecord)).Concat(worksheet.Columns.Select(c => c.FormattingRecord)))
					if (record != null)
						StyleSheet.LookupNewCellFormattingRecord(record);
		}

		/// <summary>
		/// A sheet of Visual Basic code, kept with its name only.
		/// </summary>
		public VbModule AddVbModule()
		{
			var module = new VbModule(this, GetAvailableName(1, "Module{0}"));
			_sheets.Add(module);
			return module;
		}

		public IDisposable CreateUndoManagerDisabler()
		{
			return new Disabler(() => IsUndoEnabled = false, () => IsUndoEnabled = true);
		}

		/// <summary>
		/// While the result is used, changing cells recomputes nothing.
		/// </summary>
		public IDisposable CreateLoadingCalculationDisabler()
		{
			return new Disabler(() => _notificationsSuspended++, () => _notificationsSuspended--);
		}

		internal bool NotificationsSuspended
		{
			get { return _notificationsSuspended > 0; }
		}

		public Worksheet AddWorksheet()
		{
			var worksheet = new Worksheet(this, GetAvailableName(1, "Sheet{0}"));
			_sheets.Add(worksheet);
			return worksheet;
		}

		public Chartsheet AddChartsheet()
		{
			var chartsheet = new Chartsheet(this, GetAvailableName(1, "Chart{0}"));
			_sheets.Add(chartsheet);
			return chartsheet;
		}

		/// <summary>
		/// The active sheet when it is a worksheet, otherwise the first worksheet; null without any.
		/// </summary>
		public Worksheet GetActiveWorksheet()
		{
			return (_view.ActiveSheet as Worksheet) ?? _sheets.OfType<Worksheet>().FirstOrDefault();
		}

		/// <summary>
		/// The first name that no sheet bears, trying format with start, start + 1, ...; e.g.
		/// GetAvailableName(1, "Sheet{0}") gives "Sheet2" when "Sheet1" exists.
		/// </summary>
		public string GetAvailableName(int start, string format)
		{
			for (int i = start; ; i++)
			{
				string name = string.Format(format, i);
				if (!_sheets.Any(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)))
					return name;
			}
		}

		/// <summary>
		/// Recomputes every formula of every worksheet.
		/// </summary>
		public void Calculate()
		{
			Recalculate(_formulaCells.ToList());
		}

		public double DateTimeToDouble(DateTime dt)
		{
			return dt.ToOADate();
		}

		public DateTime DoubleToDateTime(double d)
		{
			return DateTime.FromOADate(d);
		}

		#region Undo

		public UndoManager UndoManager
		{
			get { return _undoManager ?? (_undoManager = new UndoManager(this)); }
		}

		public bool UndoEnabled { get { return IsUndoEnabled; } }
		public bool CanUndo { get { return _undoManager != null && _undoManager.UndoStack.Count > 0; } }
		public bool CanRedo { get { return _undoManager != null && _undoManager.RedoStack.Count > 0; } }

		/// <summary>
		/// Undoes the last change, or the changes down to the given one.
		/// </summary>
		public void Undo(IUndoUnit upTo)
		{
			UndoManager.Undo(upTo);
		}

		public void Redo(IUndoUnit upTo)
		{
			UndoManager.Redo(upTo);
		}

		/// <summary>
		/// The changes made until the scope is disposed are undone at once, under the given name.
		/// </summary>
		public UndoUnitScope CreateUndoScope(string name)
		{
			return new UndoUnitScope(UndoManager, name);
		}

		/// <summary>
		/// Keeps a change for undo unless it is made while loading.
		/// </summary>
		internal void AddUndo(Action undo)
		{
			if (_notificationsSuspended > 0)
				return;
			if (_document != null)
				_document.IsDirty = true;
			if (IsUndoEnabled)
				UndoManager.Add(new ActionUndoUnit(undo));
		}

		#endregion

		#region Names

		/// <summary>
		/// Whether the name can be given to a new defined name of the worksheet: it starts with a
		/// letter, an underscore or a backslash, holds letters, digits, dots and underscores, is no
		/// cell label, and is not already defined for the same sheet.
		/// </summary>
		public bool IsValidName(string name, Worksheet worksheet)
		{
			if (string.IsNullOrEmpty(name) || !(char.IsLetter(name[0]) || name[0] == '_' || name[0] == '\\')
				|| !name.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == '\\')
				|| System.Text.RegularExpressions.Regex.IsMatch(name, @"^[A-Za-z]{1,3}\d+$"))
				return false;
			return !_definedNames.Any(n => string.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase) && (n.Worksheet == null || n.Worksheet == worksheet));
		}

		public void AddDefinedName(DefinedName name)
		{
			_definedNames.Add(name);
		}

		/// <summary>
		/// Defines a name of the workbook for a formula text such as "Sheet1!$A$1:$B$2".
		/// </summary>
		public DefinedName DefineName(string name, string formula)
		{
			var definedName = new DefinedName(this) { Name = name, Formula = formula };
			_definedNames.Add(definedName);
			return definedName;
		}

		public void RemoveDefinedName(string name)
		{
			foreach (DefinedName definedName in _definedNames.Where(n => n.Name == name).ToList())
				_definedNames.Remove(definedName);
		}

		/// <summary>
		/// The names of the tables of the workbook known to the server.
		/// </summary>
		public ObservableCollection<TableDefinedName> TableDefinedNames { get { return _tableDefinedNames; } }

		/// <summary>
		/// Raised when a table of data from the server is added to a sheet, with its kind of data.
		/// </summary>
		public event EventHandler<BigDataTableAddedEventArgs> BigDataTableAdded;

		public void NotifyBigDataTableAdded(Table table, string kind)
		{
			var handler = BigDataTableAdded;
			if (handler != null)
				handler(this, new BigDataTableAddedEventArgs(table, kind));
		}

		#endregion

		#region Sheets

		public WorkbookProtection Protection { get; set; }

		/// <summary>
		/// Whether the protection of the workbook forbids adding, removing or moving sheets.
		/// </summary>
		public bool AreSheetsProtected
		{
			get { return Protection != null && Protection.LockStructure; }
		}

		/// <summary>
		/// While true, the sheets are shown as printed pages.
		/// </summary>
		public bool InPreviewMode { get; set; }

		public Worksheet InsertWorksheet(int index)
		{
			var worksheet = new Worksheet(this, GetAvailableName(1, "Sheet{0}"));
			_sheets.Insert(index, worksheet);
			return worksheet;
		}

		public Worksheet GetWorksheet(string name)
		{
			return _sheets[name] as Worksheet;
		}

		/// <summary>
		/// The nearest visible sheet after the active one (step 1) or before it (step -1); the
		/// active sheet when there is none.
		/// </summary>
		public Sheet GetNextVisibleSheet(int step)
		{
			int index = _sheets.IndexOf(_view.ActiveSheet);
			for (int i = index + step; i >= 0 && i < _sheets.Count; i += step)
				if (_sheets[i].IsVisible)
					return _sheets[i];
			return _view.ActiveSheet;
		}

		/// <summary>
		/// Raised when a link of a cell to somewhere outside the workbook is followed.
		/// </summary>
		public event EventHandler<LinkNavigateEventArgs> CellLinkNavigate;

		public void InvokeCellLinkNavigate(LinkNavigateEventArgs args)
		{
			var handler = CellLinkNavigate;
			if (handler != null)
				handler(this, args);
		}

		#endregion

		internal bool IsAutomatic
		{
			get { return _calculationProperties.CalculationMode != CalculationMode.Manual && _notificationsSuspended == 0; }
		}

		internal void SetFormulaCell(Cell cell, bool hasFormula)
		{
			if (hasFormula)
				_formulaCells.Add(cell);
			else
				_formulaCells.Remove(cell);
		}

		internal IEnumerable<Cell> GetFormulaCells()
		{
			return _formulaCells;
		}

		internal void RemoveFormulaCells(Worksheet worksheet)
		{
			_formulaCells.RemoveWhere(c => c.Worksheet == worksheet);
		}

		/// <summary>
		/// Marks the cells dirty first, then computes each; a cell read while dirty is computed on
		/// the spot, so the order of the list does not matter. Their worksheets then raise
		/// CellContentChanged, as for an edit.
		/// </summary>
		internal static void Recalculate(ICollection<Cell> cells)
		{
			foreach (Cell cell in cells)
				cell.IsDirty = true;
			foreach (Cell cell in cells)
				cell.EnsureCalculated();
			foreach (Worksheet worksheet in cells.Select(c => c.Worksheet).Distinct().ToList())
				worksheet.OnCellContentChanged();
		}

		/// <summary>
		/// The formula cells that read any of the given cells, directly or through other formulas.
		/// </summary>
		internal List<Cell> GetDependents(IEnumerable<Cell> changed)
		{
			var result = new List<Cell>();
			var found = new HashSet<Cell>();
			var queue = new Queue<Cell>(changed);
			while (queue.Count > 0)
			{
				Cell cell = queue.Dequeue();
				foreach (Cell formulaCell in _formulaCells)
				{
					if (!found.Contains(formulaCell) && formulaCell.DependsOn(cell))
					{
						found.Add(formulaCell);
						result.Add(formulaCell);
						queue.Enqueue(formulaCell);
					}
				}
			}
			return result;
		}
	}
}
