/*
 * Represents one printed page of a worksheet as a fragment built over a cell range and a page
 * number. Rows, columns, cells, bounds and desired size all come from that range. The header and
 * footer text is built each time it is read, and placeholder codes are expanded through Fn. The
 * PaginationResult is read only at that time, so it can receive its page count after the page is
 * created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// Supplies the total page count that Fn reads when a header or footer is built.
	/// </summary>
	internal class PaginationResult
	{
		public int PageCount { get; set; }
	}

	internal class WorksheetPage : IWorksheetFragment, INotifyPropertyChanged
	{
		readonly MultiCellsRange _range;
		readonly int _number;
		readonly PaginationResult _paginationResult;

		public IEnumerable<Row> Rows => _range.GetRows();

		public IEnumerable<Column> Columns => _range.GetColumns();

		public WorksheetPage(MultiCellsRange range, int number, PaginationResult paginationResult)
		{
			_range = range;
			_number = number;
			_paginationResult = paginationResult;
		}

		public ActualHeaderFooter ActualHeader
		{
			get
			{
				var headerFooter = Worksheet.HeaderFooter;
				if (headerFooter == null)
                    return null;

				var fontFamily = new System.Windows.Media.FontFamily ("Arial");
				if (Worksheet.Workbook.Theme != null)
					fontFamily = Worksheet.Workbook.Theme.FontScheme.MinorFont.Latin;
				// Page 1 uses the first-page text only when DifferentFirst is set. Otherwise odd
				// and even pages alternate, so page 3 gives 3 % 2 == 1 and uses the odd header.
				if (this.Number == 1 && headerFooter.DifferentFirst)
					return ActualHeaderFooter.Parse(headerFooter.FirstHeader, Fn, fontFamily);
				if ((Number % 2) == 1)
					return ActualHeaderFooter.Parse(headerFooter.OddHeader, Fn, fontFamily);
				return ActualHeaderFooter.Parse(headerFooter.EvenHeader, Fn, fontFamily);
			}
		}

		/// <summary>
		/// Callback for ActualHeaderFooter.Parse that turns a code letter into text. Any letter not
		/// listed comes back unchanged, so 'X' stays "X".
		/// </summary>
		private string Fn(char arg)
		{
			switch (arg)
			{
				case 'N':
					return _paginationResult.PageCount.ToString();
				case 'P':
					return Number.ToString();
				case 'T':
					return DateTime.Now.ToString("T");
				case 'F':
					return Path.GetFileName(Worksheet.Workbook.Document.FileName);
				case 'Z':
					// Returns the file's folder with a trailing separator.
					return Path.GetDirectoryName(Worksheet.Workbook.Document.FileName) + Path.DirectorySeparatorChar;
				case 'A':
					return Worksheet.Name;
				case 'D':
					return DateTime.Today.ToShortDateString();
			}
			return arg.ToString();
		}

		public ActualHeaderFooter ActualFooter
		{
			get
			{
				var headerFooter = Worksheet.HeaderFooter;
				if (headerFooter == null)
                    return null;

				var fontFamily = new System.Windows.Media.FontFamily ("Arial");
				if (Worksheet.Workbook.Theme != null)
					fontFamily = Worksheet.Workbook.Theme.FontScheme.MinorFont.Latin;
				if (headerFooter.DifferentFirst && this.Number == 1)
					return ActualHeaderFooter.Parse(headerFooter.FirstFooter, Fn, fontFamily);
				if ((Number % 2) == 1)
					return ActualHeaderFooter.Parse(headerFooter.OddFooter, Fn, fontFamily);
				return ActualHeaderFooter.Parse(headerFooter.EvenFooter, Fn, fontFamily);
			}
		}

		public Worksheet Worksheet => _range.Worksheet;


		public void Resize(Size size)
		{
		}

		/// <summary>
		/// Adds up the actual widths of the range's columns.
		/// </summary>
		public double? DesiredWidth => _range.GetColumns().Sum(c => c.ActualWidth);

		public double? DesiredHeight => _range.GetRows().Sum(c => c.ActualHeight);

		public RangeAddress RangeAddress => _range.Address;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Lazily yields only the range's non-empty cells.
		/// </summary>
		public IEnumerable<Cell> GetCells()
		{
			foreach (var cell in _range.GetNonEmptyCells())
				yield return cell;
		}

		public bool Contains(Cell cell)
		{
			return _range.Contains(cell);
		}

		public IEnumerable<Column> GetColumns()
		{
			return _range.GetColumns();
		}

		public IEnumerable<Row> GetRows()
		{
			return _range.GetRows();
		}

		public int Left
		{
			// Uses the column index of the range's top-left cell.
			get { return _range.TopLeftCell.Column.Index;}
			set { }
		}

		public int Top
		{
			get { return _range.TopLeftCell.Row.Index;}
			set { }
		}

		public int Number => _number;
	}
}
