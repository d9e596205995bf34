namespace AlroRia.Spreadsheet
{
   /// <summary>
   /// The values are the error codes that .xls files store.
   /// </summary>
   public enum ErrorType
   {
      Null = 0x00,
      Divide0 = 0x07,
      Value = 0x0F,
      Reference = 0x17,
      Name = 0x1D,
      Number = 0x24,
      Na = 0x2A,
   }
}
