/*
 * Splits a worksheet into printed pages. It finds the area to print, which is the defined print
 * area or else the extent of the non-empty, non-volatile cells and drawing anchors. It turns
 * column widths and row heights into break indices that fit a target page area, then pairs those
 * breaks into cell ranges that are yielded lazily as numbered pages. When fit-to-page is set,
 * GetPaginator first searches for a print scale by building throwaway paginators at trial scales
 * and counting their page rows and columns, then writes the chosen scale back to the page setup.
 * GetSize supplies the page area, shrunk by the margins and enlarged by 100/scale. All pages from
 * one enumeration share one PaginationResult whose PageCount is updated as each page is yielded.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Diagnostics.Eventing;
using System.Linq;
using System.Windows;
using AlroRia.Core;
using AlroRia.Drawing;
using AlroRia.Spreadsheet.Drawing;
using AlroRia.Spreadsheet.Extensibility;


namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// Paginationalgorithmus
	/// </summary>
	internal class WorksheetPaginator
	{

		private readonly double _factor;

		/// <summary>
		/// Decides which break list is the outer one when GetPages pairs horizontal and vertical
		/// breaks into pages.
		/// </summary>
		private readonly PageOrder _pageOrder;

		/// <summary>
		/// Sollfläche pro Seite
		/// </summary>
		private readonly Size _pageSize;

		/// <summary>
		/// Arbeitsblatt
		/// </summary>
		private readonly Worksheet _worksheet;


		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="worksheet"></param>
		/// <param name="pageOrder"></param>
		/// <param name="pageSize"></param>
		private WorksheetPaginator(Worksheet worksheet, Size pageSize, PageOrder pageOrder)
		{
			this._worksheet = worksheet;
			this._pageSize = pageSize;
			this._pageOrder = pageOrder;

		}

		private static bool Fits(Worksheet worksheet, int scale, int horizontalPageCount, int verticalPageCount)
		{
			// A limit of 0 in both directions means no constraint, so no pagination is needed to
			// answer.
			if ((horizontalPageCount == 0) && (verticalPageCount == 0))
			{
				return true;
			}

			// The trial paginator's page area comes from the trial scale rather than the stored
			// one.
			var paginator = new WorksheetPaginator(worksheet, GetSize(worksheet, scale), PageOrder.DownThenOver);
			return paginator.Fits(horizontalPageCount, verticalPageCount);

		}


		private bool Fits(int horizontalPageCount, int verticalPageCount)
		{
			var list = this.GetPages().ToList();
			// Page rows are counted as distinct top rows and page columns as distinct left
			// columns. For example, column breaks 0, 5, 9 give pages starting at columns 0 and 5,
			// which is two page columns, so FitToWidth 1 fails.
			var breaks = list.Select(p => p.RangeAddress.TopLeft);
			var countTop = breaks.Select(ra => ra.Row).Distinct();
			var countLeft = breaks.Select(ra => ra.Column).Distinct();
            // A limit of 0 leaves that direction unconstrained.
            if ((horizontalPageCount > 0) && (countLeft.Count() > horizontalPageCount))
            {
                return false;
            }

            if ((verticalPageCount > 0) && (countTop.Count() > verticalPageCount))
            {
                return false;
            }
			return true;
		}


		/// <summary>
		/// Erstellt einen rechnenden Paginationalgorithmus.
		/// </summary>
		/// <param name="worksheet">Das zu rechnende Arbeitsblatt</param>
		/// <returns>Paginator</returns>
		public static WorksheetPaginator GetPaginator(Worksheet worksheet)
		{
			if ((worksheet.Properties != null) && (worksheet.Properties.PageSetupProperties != null) &&
				worksheet.Properties.PageSetupProperties.FitToPage)
			{

				int horizontalPageCount = 0;

				int verticalPageCount = 0;

				if (worksheet.PageSetup != null)
				{
					horizontalPageCount = worksheet.PageSetup.FitToWidth;

					verticalPageCount = worksheet.PageSetup.FitToHeight;
				}

				// With both limits at 0 no scale search runs, and GetSize later uses factor 1 for
				// this case.
				if ((horizontalPageCount > 0) || (verticalPageCount > 0))
				{
					
					int scale = 100;

					// divide
					for (; scale > 1; scale /= 2)
					{
						if (Fits(worksheet, scale, horizontalPageCount, verticalPageCount))
						{
							break;
						}
					}

					// refine
					if (Fits(worksheet, scale, horizontalPageCount, verticalPageCount))
						scale = Math.Min(scale*2, 100);

					// The scan steps down by one and stops at the largest scale that fits. It ends
					// at 1 if none does.
					for (; scale > 1; scale--)
					{
						if (Fits(worksheet, scale, horizontalPageCount, verticalPageCount))
						{
							break;
						}
					}
					// The result is kept within 10..400, so a search that ended at 1 stores 10.
					scale = Math.Min(Math.Max(scale, 10), 400);
					// Stored here so that GetSize, called with no explicit scale on the next line,
					// uses it.
					worksheet.PageSetup.Scale = scale;
				}
			}
			return new WorksheetPaginator(worksheet, GetSize(worksheet), worksheet.PageSetup.PageOrder);
		}

		internal static Size GetSize(Worksheet worksheet, int? scale = null)
		{
			// The printable height loses header and footer as well as the top and bottom margins.
			Size size = PaperSizeToSizeConverter.GetSize(worksheet.PageSetup.PaperSize, worksheet.PageSetup.Orientation);
			PageMargins margins = worksheet.PageMargins;
			if (margins != null)
			{
				size = new Size(size.Width - margins.Left - margins.Right,
					size.Height - margins.Header - margins.Top - margins.Bottom - margins.Footer);
			}

			// An explicit scale overrides PageSetup.Scale. At scale 50 the factor is 2, doubling
			// the area in worksheet units, so each page holds twice as much content.
			var factor = 100.0/(scale ?? worksheet.PageSetup.Scale);

			// Fit-to-page with no width or height limit ignores the stored scale.
			if ((worksheet.PageSetup != null ) && (worksheet.PageSetup.FitToHeight == 0) && (worksheet.PageSetup.FitToWidth == 0))
			{
				if ((worksheet.Properties != null) && (worksheet.Properties.PageSetupProperties != null) &&
					worksheet.Properties.PageSetupProperties.FitToPage)
					factor = 1;
			}

			size = new Size(size.Width*factor, size.Height*factor);

			return size;
		}


		/// <summary>
		/// Returns the bottom row reached by a drawing, so that pictures extend the printed range.
		/// Anchors that are neither two-cell nor one-cell are handled as AbsoluteAnchor.
		/// </summary>
		private static int GetLastRow(Anchor anchor)
		{
			if (anchor is TwoCellAnchor)
			{
				var twoCellAnchor = (TwoCellAnchor) anchor;

				return twoCellAnchor.SecondCell.Row;
			}
			else
			{
				if (anchor is OneCellAnchor)
				{
					var oneCellAnchor = (OneCellAnchor) anchor;

					int index = oneCellAnchor.Cell.Row;
					double height = oneCellAnchor.ActualHeight;
					Row row = oneCellAnchor.Worksheet.Rows[index];
					// Rows are consumed until the drawing height is used up, and the row after the
					// last one consumed is returned. For a height of 30 over rows of 20, the loop
					// passes the start row and the next one, then returns start + 2.
					while (height > 0)
					{
						height -= row.ActualHeight;
						row = oneCellAnchor.Worksheet.Rows[row.Index + 1];
					}
					return row.Index;

				}

				{
					var absoluteAnchor = (AbsoluteAnchor) anchor;

					return absoluteAnchor.Worksheet.Rows.GetIndexForOffset(absoluteAnchor.ActualHeight);
				}
			}
		}

		/// <summary>
		/// The column counterpart of GetLastRow, with widths in place of heights.
		/// </summary>
		private static int GetLastColumn(Anchor anchor)
		{
			if (anchor is TwoCellAnchor)
			{
				var twoCellAnchor = (TwoCellAnchor) anchor;

				return twoCellAnchor.SecondCell.Column;
			}
			else
			{
				if (anchor is OneCellAnchor)
				{
					var oneCellAnchor = (OneCellAnchor) anchor;

					int index = oneCellAnchor.Cell.Column;
					double width = oneCellAnchor.ActualWidth;
					Column column = oneCellAnchor.Worksheet.Columns[index];
					while (width > 0)
					{
						width -= column.ActualWidth;
						column = oneCellAnchor.Worksheet.Columns[column.Index + 1];
					}
					return column.Index;

				}

				{
					var absoluteAnchor = (AbsoluteAnchor) anchor;

					return absoluteAnchor.Worksheet.Columns.GetIndexForOffset(absoluteAnchor.ActualWidth);
				}
			}
		}

		/// <summary>
		/// Paginiert das Arbeitsblatt seitenweise
		/// </summary>
		/// <returns>Seitenenumeration</returns>
		public IEnumerable<WorksheetPage> GetPages()
		{
			// Anwender kann den Druckbereich bestimmen. Dies muss berücksichtigt werden.
			var printArea = this.getPrintArea();

			// All four bounds are inclusive indices.
			int minRow;
			int minColumn;
			int maxRow;
			int maxColumn;
			if ((printArea != null) && (printArea.Worksheet == this._worksheet))
			{
				// A print area on another sheet is ignored and the used range of this sheet
				// applies.
				minRow = printArea.TopLeftCell.Row.Index;
				minColumn = printArea.TopLeftCell.Column.Index;
				maxRow = minRow + printArea.RowSpan - 1;
				maxColumn = minColumn + printArea.ColumnSpan - 1;
			}
			else
			{
				minRow = 0;
				minColumn = 0;
				var cells = _worksheet.GetCells().Where(c => !c.IsVolatile && !c.IsEmpty);
				maxRow = cells.Select(c => c.Row.Index).Max(0);
				maxColumn = cells.Select(c => c.Column.Index).Max(0);
				maxRow = Math.Max(maxRow, _worksheet.Anchors.Select(GetLastRow).Max(0));
				maxColumn = Math.Max(maxColumn, _worksheet.Anchors.Select(GetLastColumn).Max(0));
			}

			// Sizes are listed from index 0. GetBreaks skips the first minColumn of them so that
			// they line up with the indices.
			var horizontalBreaks = GetBreaks(minColumn, Enumerable.Range(0, maxColumn + 1).Select(i => this._worksheet.Columns[i].ActualWidth),
				this._pageSize.Width, maxColumn);

			Debug.WriteLine("Last Row BottomOffset" + this._worksheet.Rows[maxRow].BottomOffset);

			var verticalBreaks = GetBreaks(minRow, Enumerable.Range(0, maxRow + 1).Select(i => this._worksheet.Rows[i].ActualHeight), this._pageSize.Height, maxRow);

			var vBreaks = verticalBreaks.ToList();
			var hBreaks = horizontalBreaks.ToList();

			// The break list must start at the first column and end one past the last one.
			Contract.Assert(hBreaks[0] == minColumn);
			Contract.Assert(hBreaks[hBreaks.Count - 1] == maxColumn + 1);

			if (verticalBreaks.Count() <= 1)
			{
				verticalBreaks = GetBreaks(minRow, Enumerable.Range(0, maxRow + 1).Select(i => this._worksheet.Rows[i].ActualHeight), this._pageSize.Height, maxRow);
			}

			Contract.Assert((verticalBreaks.Count() > 1));
			var idx = 1;
			var pagingResult = new PaginationResult();
			if (this._pageOrder == PageOrder.DownThenOver)
			{
				foreach (
					var idxTopLeft in horizontalBreaks.GetNeighbors().CrossProduct(verticalBreaks.GetNeighbors()))
				{
					// First and Second of each break pair are a start index and an exclusive end.
					// Subtracting 1 gives inclusive bounds, so column breaks 0, 5, 9 give columns
					// 0..4 and 5..8.
					var left = idxTopLeft.First.First;
					var top = idxTopLeft.Second.First;
					var right = idxTopLeft.First.Second - 1;
					var bottom = idxTopLeft.Second.Second - 1;
					if ((printArea != null) && (printArea.Worksheet == this._worksheet))
					{
						// Page bounds are clamped to the print area edges.
						left = Math.Max(printArea.Column, left);
						top = Math.Max(printArea.Row, top);
						right = Math.Min(printArea.Column + printArea.ColumnSpan - 1, right);

						bottom = Math.Min(printArea.Row + printArea.RowSpan - 1, bottom);
					}
					var rangeAddress = new MultiCellsRange(this._worksheet[top, left], this._worksheet[bottom, right]);
					Debug.WriteLine("yielding page " + rangeAddress.Label);
					// Set before each yield, so a consumer sees the count so far. The total is
					// final only once enumeration ends.
					pagingResult.PageCount = idx;
					var result = new WorksheetPage(rangeAddress, idx++, pagingResult);
					Contract.Assert((result.DesiredWidth < this._pageSize.Width && result.DesiredWidth != null) || printArea != null);
					yield return result;
				}
			}

			else
			{
				foreach (
					var idxTopLeft in verticalBreaks.GetNeighbors().CrossProduct(horizontalBreaks.GetNeighbors()))
				{
					// In this order rows come from the outer list, and ranges are taken straight
					// from the break pairs without print-area clamping.
					pagingResult.PageCount = idx;
					var rangeAddress = new MultiCellsRange(this._worksheet[idxTopLeft.First.First, idxTopLeft.Second.First],
						this._worksheet[idxTopLeft.First.Second - 1, idxTopLeft.Second.Second - 1]);
					yield return new WorksheetPage(rangeAddress, idx++, pagingResult);
				}
			}
		}

		/// <summary>
		/// Ermittelt die Ränder des zu verwendeten Druckbereichs.
		/// Ermittelt Ränder, falls Anwender im Reiter "Seitenlayout" einen Seitenbereich angibt
		/// </summary>
		/// <returns>Ränder des zu verwendeten Druckbereichs</returns>
		private Range getPrintArea()
		{
			// The defined name is matched exactly. The method yields null when the name is absent
			// or its value is not a Range.
			DefinedName definedName =
				_worksheet.Workbook.DefinedNames.FirstOrDefault(d => d.Name == "_xlnm .Print_Area");

			if (definedName != null)
				return definedName.Value as Range;

			return null;
		}


		/// <summary>
		/// Liefert die Umbruchstellen als Enumeration
		/// </summary>
		/// <param name="minIndex">Start-Spalten- oder Zeilenummer</param>
		/// <param name="sizes">Sequenz mit den Spaltebreiten bzw. Zeileenhöhen</param>
		/// <param name="maxPageSize">Maximal erlaubte Breite bzw. Höhe einer Seite</param>
		/// <param name="maxIndex">Ende-Spalten- oder Zeilenummer</param>
		/// <returns></returns>
		private static IEnumerable<int> GetBreaks(int minIndex, IEnumerable<double> sizes, double maxPageSize, int maxIndex)
		{
			// Breaks are placed greedily: items are added to a page until the next one would
			// exceed maxPageSize. With sizes 30, 40, 50, a limit of 80, minIndex 0 and maxIndex 2,
			// the breaks are 0, 2, 3.
			var accumulatedSize = 0.0;

			var index = minIndex;

			yield return index;

			// sizes is enumerated from index 0 while index counts from minIndex, so the first
			// minIndex items are skipped to line the sizes up with index.
			foreach (var size in sizes.Skip(minIndex))
			{
				// Requiring index > minIndex puts the first item on a page even if it is larger
				// than the page. An oversized item later on still gets a page to itself.
				if ((index > minIndex) && (accumulatedSize + size > maxPageSize))
				{
					yield return index;
					// The item that overflowed starts the new page, so its size seeds the new
					// total.
					accumulatedSize = size;
				}
				else
				{
					accumulatedSize += size;
				}
				// Items beyond maxIndex are never measured, so trailing rows or columns add no
				// breaks.
				if (++index > maxIndex)
				{
					break;
				}
			}

			// The final break is the exclusive end that closes the last page.
			yield return maxIndex + 1;
		}
	}
}
