using System;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// Thrown by a function to make Error its result.
   /// </summary>
   public class ErrorException : Exception
   {
      public ErrorException(Error error)
         : base(error.ToString())
      {
         Error = error;
      }

      public Error Error { get; private set; }
   }
}
