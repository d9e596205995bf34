using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using AlroRia.Drawing;
using AlroRia.Spreadsheet.Collections;
using AlroRia.Spreadsheet.Drawing;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Extensibility;
using AlroRia.Spreadsheet.Internals;
using AlroRia.Spreadsheet.Parsing;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A sheet of cells.
	/// </summary>
	public class Worksheet : Sheet, IWorksheet
	{
		private readonly RowCollection _rows;
		private readonly ColumnCollection _columns;
		private readonly CellCollection _cells;
		private Cell _activeCell;
		private Range _selection;
		private readonly List<Table> _tables = new List<Table>();
		private readonly List<DataValidation> _dataValidations = new List<DataValidation>();
		private readonly List<ConditionalFormatting> _conditionalFormatting = new List<ConditionalFormatting>();
		private readonly List<Anchor> _anchors = new List<Anchor>();
		private readonly List<KeyValuePair<string, string>> _customProperties = new List<KeyValuePair<string, string>>();
		private readonly Dictionary<PaneType, WorksheetPane> _panes = new Dictionary<PaneType, WorksheetPane>();
		private readonly RowGroup _rootRowGroup = new RowGroup(null, null, null);
		private readonly ColumnGroup _rootColumnGroup = new ColumnGroup(null, null, null);
		private WorksheetView _view;
		// While above 0, cell changes do not recompute the formulas that read them (loading).
		private int _notificationsSuspended;

		public Worksheet(Workbook workbook, string name)
			: base(workbook, name)
		{
			_rows = new RowCollection(this);
			_columns = new ColumnCollection(this);
			_cells = new CellCollection(this);
		}

		public RowCollection Rows { get { return _rows; } }
		public ColumnCollection Columns { get { return _columns; } }
		public CellCollection Cells { get { return _cells; } }

		public double DefaultRowHeight { get; set; } = 15;

		/// <summary>
		/// The width of columns without a width of their own, in characters.
		/// </summary>
		public double DefaultCharacterWidth { get; set; } = 8.43;

		public IList<Table> Tables { get { return _tables; } }
		public IList<DataValidation> DataValidations { get { return _dataValidations; } }
		public IList<ConditionalFormatting> ConditionalFormatting { get { return _conditionalFormatting; } }
		public IList<Anchor> Anchors { get { return _anchors; } }

		/// <summary>
		/// Named values kept with the worksheet.
		/// </summary>
		public IList<KeyValuePair<string, string>> CustomProperties { get { return _customProperties; } }

		public AutoFilter AutoFilter { get; set; }
		public SheetProtection Protection { get; set; }

		/// <summary>
		/// The picture shown behind the cells; null for none.
		/// </summary>
		public Blip Background { get; set; }

		public WorksheetView View
		{
			get { return _view ?? (_view = new WorksheetView()); }
		}

		public DimensionGroup RootRowGroup { get { return _rootRowGroup; } }
		public DimensionGroup RootColumnGroup { get { return _rootColumnGroup; } }

		public ICollection<Cell> NonVolatileCells
		{
			get { return _cells.NonVolatileCells; }
		}

		public SheetProtection EnsureProtection()
		{
			return Protection ?? (Protection = new SheetProtection());
		}

		public void AddConditionalFormatting(ConditionalFormatting formatting)
		{
			_conditionalFormatting.Add(formatting);
		}

		/// <summary>
		/// The cell at the position, made when not kept yet.
		/// </summary>
		public Cell EnsurePromotedCell(int row, int column)
		{
			return this[row, column];
		}

		/// <summary>
		/// The rectangle holding every cell with a value or a formula; A1 when there is none.
		/// </summary>
		public Range UsedRange
		{
			get
			{
				var cells = _cells.NonVolatileCells.Where(c => !c.IsEmpty).ToList();
				if (cells.Count == 0)
					return new SingleCellRange(this, new CellAddress(0, 0));
				return CellsRange.Create(this, new RangeAddress(new CellAddress(cells.Min(c => c.Address.Row), cells.Min(c => c.Address.Column)),
					new CellAddress(cells.Max(c => c.Address.Row), cells.Max(c => c.Address.Column))));
			}
		}

		/// <summary>
		/// Whether every kept cell is of this worksheet.
		/// </summary>
		public bool IsValid
		{
			get { return _cells.NonVolatileCells.All(c => c.Worksheet == this); }
		}

		/// <summary>
		/// The reference that a text such as "Sheet1!$A$1:$B$2" or "A1" names; null when it names
		/// none.
		/// </summary>
		public RangeReference GetRangeReference(string text)
		{
			try
			{
				var reference = new GenericParser().Parse(text, this) as RangeReferenceExpression;
				if (reference != null)
					return reference.Reference;
				var cellReference = new GenericParser().Parse(text, this) as CellReferenceExpression;
				return cellReference != null ? new SingleCellRangeReference(cellReference.Reference) : null;
			}
			catch (ParseException)
			{
				return null;
			}
		}

		#region Panes

		public WorksheetPane TopLeftPane { get { return GetPane(PaneType.TopLeft); } }
		public WorksheetPane TopRightPane { get { return GetPane(PaneType.TopRight); } }
		public WorksheetPane BottomLeftPane { get { return GetPane(PaneType.BottomLeft); } }
		public WorksheetPane BottomRightPane { get { return GetPane(PaneType.BottomRight); } }

		private WorksheetPane GetPane(PaneType type)
		{
			WorksheetPane pane;
			_panes.TryGetValue(type, out pane);
			return pane;
		}

		public WorksheetPane EnsurePane(PaneType type)
		{
			return GetPane(type) ?? (_panes[type] = new WorksheetPane(type));
		}

		/// <summary>
		/// The panes of the window, the top-left one always.
		/// </summary>
		public IEnumerable<WorksheetPane> GetPanes()
		{
			EnsurePane(PaneType.TopLeft);
			return _panes.Values.OrderByDescending(p => (int)p.PaneType).ToList();
		}

		#endregion

		#region Loading

		internal bool NotificationsSuspended
		{
			get { return _notificationsSuspended > 0 || Workbook.NotificationsSuspended; }
		}

		private IDisposable SuspendNotifications()
		{
			return new Disabler(() => _notificationsSuspended++, () => _notificationsSuspended--);
		}

		/// <summary>
		/// While the results are used, changing cells, their properties or the panes recomputes
		/// nothing; for loading.
		/// </summary>
		public IDisposable CreateWorksheetPanesDisabler()
		{
			return SuspendNotifications();
		}

		public IDisposable CreateWorksheetCellPropertyEventDisabler()
		{
			return SuspendNotifications();
		}

		public IDisposable CreateWorksheetCellAddedEventDisabler()
		{
			return SuspendNotifications();
		}

		#endregion

		public Cell this[int row, int column]
		{
			get { return _cells[new CellAddress(row, column)]; }
		}

		public Cell this[CellAddress address]
		{
			get { return _cells[address]; }
		}

		/// <summary>
		/// The cell that receives typing; A1 until set.
		/// </summary>
		public Cell ActiveCell
		{
			get { return _activeCell ?? (_activeCell = this[0, 0]); }
			set { _activeCell = value; }
		}

		/// <summary>
		/// The selected cells; the active cell alone until set.
		/// </summary>
		public Range Selection
		{
			get { return _selection ?? (_selection = new SingleCellRange(ActiveCell)); }
			set { _selection = value; }
		}

		public IEnumerable<Cell> GetCells()
		{
			return _cells.NonVolatileCells;
		}

		/// <summary>
		/// Recomputes the formulas of this worksheet; cells of other sheets keep their values.
		/// </summary>
		public void Calculate()
		{
			Workbook.Recalculate(_cells.NonVolatileCells.Where(c => c.Expression != null).ToList());
		}

		#region IWorksheet

		IWorkbook IWorksheet.Workbook
		{
			get { return Workbook; }
		}

		public T ChangeType<T>(object v)
		{
			object result = ArgumentConverter.Convert(v, typeof(T), ConversionOptions.All, this);
			if (result is Error && typeof(T) != typeof(object))
				throw new ErrorException((Error)result);
			return (T)result;
		}

		/// <summary>
		/// The INFO function's facts about the environment; an unknown type gives #VALUE!.
		/// </summary>
		public object Info(string type_text)
		{
			switch ((type_text ?? string.Empty).ToLowerInvariant())
			{
				case "directory":
					return Environment.CurrentDirectory + System.IO.Path.DirectorySeparatorChar;
				case "numfile":
					return (double)Workbook.Sheets.OfType<Worksheet>().Count();
				case "osversion":
					return Environment.OSVersion.ToString();
				case "recalc":
					return Workbook.CalculationProperties.CalculationMode == CalculationMode.Manual ? "Manual" : "Automatic";
				case "system":
					return "pcdos";
				default:
					return Errors.ValueError;
			}
		}

		/// <summary>
		/// HYPERLINK shows the friendly name, or the location when there is none.
		/// </summary>
		public object CreateHyperlink(string location, string friendly_name)
		{
			return string.IsNullOrEmpty(friendly_name) ? location : friendly_name;
		}

		/// <summary>
		/// The range that a reference text names, in A1 style or, when A1 is false, R1C1 with
		/// absolute numbers ("R2C3:R4C5"); #REF! when the text names none.
		/// </summary>
		public object GetRange(string ref_text, bool A1)
		{
			if (!A1)
			{
				var match = Regex.Match(ref_text ?? string.Empty, @"^R(\d+)C(\d+)(?::R(\d+)C(\d+))?$", RegexOptions.IgnoreCase);
				if (!match.Success)
					return Errors.RefError;
				var first = new CellAddress(int.Parse(match.Groups[1].Value) - 1, int.Parse(match.Groups[2].Value) - 1);
				var last = match.Groups[3].Success ? new CellAddress(int.Parse(match.Groups[3].Value) - 1, int.Parse(match.Groups[4].Value) - 1) : first;
				return CellsRange.Create(this, new RangeAddress(first, last));
			}
			try
			{
				var reference = new GenericParser().Parse(ref_text, this) as ReferenceExpression;
				if (reference != null)
					return reference.GetRange(new EvaluationContext(this, null));
			}
			catch (ParseException)
			{
			}
			return Errors.RefError;
		}

		public IRange CreateRange(ICell cell1, ICell cell2)
		{
			var first = (Cell)cell1;
			var last = (Cell)cell2;
			return CellsRange.Create(first.Worksheet, new RangeAddress(first.Address, last.Address));
		}

		/// <summary>
		/// The ADDRESS function: abs_num 1 is $A$1, 2 A$1, 3 $A1, 4 A1 (R1C1, R1C[1], R[1]C1,
		/// R[1]C[1] when A1 is false); a sheet name goes before it with "!".
		/// </summary>
		public object Address(int row_num, int column_num, int abs_num, bool A1, string sheet_text)
		{
			if (row_num < 1 || column_num < 1 || abs_num < 1 || abs_num > 4)
				return Errors.ValueError;
			bool absoluteRow = abs_num == 1 || abs_num == 2;
			bool absoluteColumn = abs_num == 1 || abs_num == 3;
			string text;
			if (A1)
				text = (absoluteColumn ? "$" : "") + CellAddress.GetColumnLabel(column_num - 1) + (absoluteRow ? "$" : "") + row_num;
			else
				text = (absoluteRow ? "R" + row_num : "R[" + row_num + "]") + (absoluteColumn ? "C" + column_num : "C[" + column_num + "]");
			if (!string.IsNullOrEmpty(sheet_text))
				text = ReferenceText.QuoteSheetName(sheet_text) + "!" + text;
			return text;
		}

		public ICell GetCell(int row, int column)
		{
			return this[row, column];
		}

		/// <summary>
		/// Worksheets hold no pivot tables, so there is no data to return.
		/// </summary>
		public object GetPivotData(string field, IRange range, params object[] fieldAndItems)
		{
			return Errors.RefError;
		}

		#endregion
	}
}
