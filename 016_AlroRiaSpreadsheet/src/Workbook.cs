using System;
using System.Collections.Generic;
using System.Linq;
using AlroRia.Spreadsheet.Collections;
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

		internal Workbook(SpreadsheetDocument document)
		{
			_document = document;
			_sheets = new SheetCollection(this);
			_view = new WorkbookView(this);
			_calculationProperties = new CalculationProperties(this);
			// A new workbook starts with three empty worksheets, the first one active.
			for (int i = 0; i < 3; i++)
				AddWorksheet();
		}

		public SpreadsheetDocument Document { get { return _document; } }
		public SheetCollection Sheets { get { return _sheets; } }
		public WorkbookView View { get { return _view; } }
		public CalculationProperties CalculationProperties { get { return _calculationProperties; } }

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

		internal bool IsAutomatic
		{
			get { return _calculationProperties.CalculationMode != CalculationMode.Manual; }
		}

		internal void SetFormulaCell(Cell cell, bool hasFormula)
		{
			if (hasFormula)
				_formulaCells.Add(cell);
			else
				_formulaCells.Remove(cell);
		}

		internal void RemoveFormulaCells(Worksheet worksheet)
		{
			_formulaCells.RemoveWhere(c => c.Worksheet == worksheet);
		}

		/// <summary>
		/// Marks the cells dirty first, then computes each; a cell read while dirty is computed on
		/// the spot, so the order of the list does not matter.
		/// </summary>
		internal static void Recalculate(ICollection<Cell> cells)
		{
			foreach (Cell cell in cells)
				cell.IsDirty = true;
			foreach (Cell cell in cells)
				cell.EnsureCalculated();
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
