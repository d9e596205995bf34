namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// Contract for one cell, as seen by a calculation engine.
   /// </summary>
   public interface ICell
   {
      /// <summary>
      /// The cell's computed value: null when empty, else a double, string, bool, DateTime, Error
      /// or IArray.
      /// </summary>
      object Value { get; }
      /// <summary>
      /// Answers the CELL function's info_type ("address", "row", "contents", ...) for this cell.
      /// </summary>
      object Info(string info_type);
      /// <summary>
      /// The one-cell range at this cell; its indexer takes offsets from the cell, negative ones
      /// too.
      /// </summary>
      IRange ToRange();
   }
}
