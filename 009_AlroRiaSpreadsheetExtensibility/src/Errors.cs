using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
   public static class Errors
   {
      public static readonly Error NullError = new Error(ErrorType.Null);
      public static readonly Error DivError = new Error(ErrorType.Divide0);
      public static readonly Error ValueError = new Error(ErrorType.Value);
      public static readonly Error RefError = new Error(ErrorType.Reference);
      public static readonly Error NameError = new Error(ErrorType.Name);
      public static readonly Error NumError = new Error(ErrorType.Number);
      public static readonly Error NaError = new Error(ErrorType.Na);

      private static readonly Dictionary<ErrorType, Error> _all = new Dictionary<ErrorType, Error>();

      /// <summary>
      /// The shared instance of a type; a code no ErrorType names (read from a file) gets an Error
      /// of its own, kept so the code survives a round trip.
      /// </summary>
      public static Error GetError(ErrorType type)
      {
         lock (_all)
         {
            if (_all.Count == 0)
               foreach (Error e in new[] { NullError, DivError, ValueError, RefError, NameError, NumError, NaError })
                  _all.Add(e.Type, e);

            Error error;
            if (!_all.TryGetValue(type, out error))
               _all.Add(type, error = new Error(type));
            return error;
         }
      }
   }
}
