/*
 * Turns an arbitrary set of cells into one rectangular range or a composite of rectangles, for use
 * as a selection. It works in two passes. First it groups the cells into maximal vertical runs
 * within each column. Then it joins side-by-side runs that start on the same row and span the same
 * number of rows. A lone rectangle is returned as is; several are wrapped together in a
 * CompositeRange.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlroRia.Spreadsheet;

namespace AlroRia.Spreadsheet.UI
{
    class RangeBuilder
    {
        /// <summary>
        /// Returns null when there are no cells. Each cell is consumed once in the first pass, so
        /// the rectangles produced never share a cell. For example, cells in rows 0 to 2 of columns
        /// 0 and 1 give two runs of three rows each, which merge into one range covering rows 0 to
        /// 2 and columns 0 to 1.
        /// </summary>
        public static Range GetRange(IEnumerable<Cell> cells)
        {
            var cellsList = new List<Cell>(cells);
            if (cellsList.Count == 0)
                return null;

            // Cells not yet placed in a column block, by address.
            var columnBlocks = new Dictionary<CellAddress, Cell>();

            foreach (Cell cell in cellsList)
            {
                // Dictionary.Add throws if two cells share an address, so duplicate input cells
                // make the method fail.
                columnBlocks.Add(cell.Address, cell);
            }

            List<MultiCellsRange> columnRanges = new List<MultiCellsRange>();
            while (columnBlocks.Count > 0)
            {

                // Any remaining cell can seed a run. The two loops below grow the run up and down
                // through neighbours still in the dictionary, so it becomes the full contiguous
                // block in that column whichever cell was picked.
                Cell c = columnBlocks.Values.FirstOrDefault();

                int column = c.Column.Index;
                int minRow = c.Row.Index;
                int maxRow = minRow;

                for (; ; )
                {
                    if (minRow == 0)
                        break;
                    if (!columnBlocks.ContainsKey(new CellAddress(minRow - 1, column)))
                        break;
                    minRow--;
                }
                for (; ; )
                {
                    if (maxRow == 1048575)
                        break;
                    if (!columnBlocks.ContainsKey(new CellAddress(maxRow + 1, column)))
                        break;
                    maxRow++;
                }

                columnRanges.Add(new MultiCellsRange(c.Worksheet[minRow, column], c.Worksheet[maxRow, column]));
                // Removing every cell of the run stops it from seeding or joining another run, and
                // guarantees the outer loop ends.
                for (int row = minRow; row <= maxRow; row++)
                    columnBlocks.Remove(new CellAddress(row, column));
            }

            // Now merge multiple columns with same row ranges
            Dictionary<CellAddress, MultiCellsRange> rowBlocks = new Dictionary<CellAddress, MultiCellsRange>();

            foreach (var range in columnRanges)
            {
                // Runs are keyed by their top-left address, so a neighbour is only found if it
                // starts on the same row as the current run.
                rowBlocks.Add(range.TopLeftCell.Address, range);
            }
            List<MultiCellsRange> ranges = new List<MultiCellsRange>();

            while (columnRanges.Count > 0)
            {
                var range = columnRanges[0];

                int column = range.TopLeftCell.Column.Index;
                int minColumn = range.TopLeftCell.Column.Index;
                int maxColumn = range.TopLeftCell.Column.Index;
                int row = range.TopLeftCell.Row.Index;

                for (; ; )
                {
                    if (minColumn == 0)
                        break;
                    var address = new CellAddress(row, minColumn - 1);
                    if (!rowBlocks.ContainsKey(address))
                        break;
                    MultiCellsRange otherRange;

                    if (!rowBlocks.TryGetValue(address, out otherRange))
                        break;
                    // A neighbour with a different height would not form a rectangle with this
                    // run, so the widening stops there.
                    if (otherRange.RowSpan != range.RowSpan)
                        break;
                    minColumn--;
                }
                for (; ; )
                {
                    if (maxColumn == 16383)
                        break;
                    var address = new CellAddress(row, maxColumn + 1);
                    if (!rowBlocks.ContainsKey(address))
                        break;
                    MultiCellsRange otherRange;

                    if (!rowBlocks.TryGetValue(address, out otherRange))
                        break;
                    if (otherRange.RowSpan != range.RowSpan)
                        break;
                    maxColumn++;
                }

                var minRange = rowBlocks[new CellAddress(row, minColumn)];
                var maxRange = rowBlocks[new CellAddress(row, maxColumn)];

                // The end runs share the top row and height, so the first one's top-left and the
                // last one's bottom-right span the whole merged block.
                MultiCellsRange r = new MultiCellsRange(minRange.TopLeftCell, maxRange.BottomRight);
                ranges.Add(r);

                for (column = minColumn; column <= maxColumn; column++)
                    columnRanges.Remove(rowBlocks[new CellAddress(row, column)]);
            }
            // One rectangle is returned directly; several are copied as SimpleRange items into a
            // CompositeRange.
            if (ranges.Count == 1)
                return ranges[0];
            else
            {
                List<SimpleRange> rangesList = new List<SimpleRange>();
                foreach (var range in ranges)
                    rangesList.Add(range);
                return new CompositeRange(rangesList);
            }
        }
    }
}
