/*
 * Names the two kinds of range, static or dynamic, that GetRowRange and GetColumnRange take.
 */
namespace AlroRia.Spreadsheet.Extensibility {
   public enum RangeType {
      Static,
      Dynamic,
   }
}
