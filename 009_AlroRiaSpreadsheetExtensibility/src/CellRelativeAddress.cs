namespace AlroRia.Spreadsheet
{
   /// <summary>
   /// An offset between two cells, in rows and columns; either may be negative.
   /// </summary>
   public struct CellRelativeAddress
   {
      public CellRelativeAddress(int row, int column)
         : this()
      {
         Row = row;
         Column = column;
      }

      public int Row { get; set; }
      public int Column { get; set; }
   }
}
