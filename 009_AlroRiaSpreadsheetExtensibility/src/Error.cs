namespace AlroRia.Spreadsheet
{
   /// <summary>
   /// An error value such as #VALUE!. Errors holds one instance per type, so errors of one type
   /// are the same object.
   /// </summary>
   public sealed class Error
   {
      internal Error(ErrorType type)
      {
         Type = type;
      }

      public ErrorType Type { get; private set; }

      /// <summary>
      /// The error as the sheet shows and formulas write it.
      /// </summary>
      public override string ToString()
      {
         switch (Type)
         {
            case ErrorType.Null: return "#NULL!";
            case ErrorType.Divide0: return "#DIV/0!";
            case ErrorType.Value: return "#VALUE!";
            case ErrorType.Reference: return "#REF!";
            case ErrorType.Name: return "#NAME?";
            case ErrorType.Number: return "#NUM!";
            default: return "#N/A";
         }
      }
   }
}
