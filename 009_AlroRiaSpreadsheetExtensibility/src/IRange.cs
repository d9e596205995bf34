/*
 * Describes a cell range by its position, spans and cells, with access to its areas, its row or
 * column sub-ranges and its owning worksheet.
 */
using System.Collections.Generic;

namespace AlroRia.Spreadsheet.Extensibility
{
   public interface IRange
   {
      IEnumerable<ICell> GetNonEmptyCells();
      ICell FirstCell { get; }
      int ColumnSpan { get; }
      int RowSpan { get; }
      ICell this[int row, int column] { get; }
      int RowIndex { get; }
      int ColumnIndex { get; }
      int Areas { get; }
      /// <summary>
      /// Areas gives how many areas GetArea can be asked for.
      /// </summary>
      IRange GetArea(int areaIndex);
      IWorksheet Worksheet { get; }
      IRange GetRowRange(int index, RangeType type);
      IRange GetColumnRange(int index, RangeType type);
   }
}
