using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
   /// <summary>
   /// A rectangular array value, indexed by zero-based row and column; enumeration runs row by
   /// row.
   /// </summary>
   public interface IArray : IEnumerable<object>
   {
      object this[int row, int column] { get; }
      int RowCount { get; }
      int ColumnCount { get; }
   }
}
