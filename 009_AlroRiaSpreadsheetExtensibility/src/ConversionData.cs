using System;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// One value on its way to a function parameter: an IParameterConverter reads Value and
   /// TargetType and, when it can convert, sets Result or Error, which marks the data Successful.
   /// </summary>
   public class ConversionData
   {
      public ConversionData(IWorkbook workbook, IWorksheet worksheet, object value, Type targetType)
      {
         Workbook = workbook;
         Worksheet = worksheet;
         Value = value;
         TargetType = targetType;
      }

      public IWorkbook Workbook { get; private set; }
      public IWorksheet Worksheet { get; private set; }
      public object Value { get; private set; }
      public Type TargetType { get; private set; }

      public bool Successful { get; private set; }
      public object Result { get; private set; }
      /// <summary>
      /// Set when the value converts to an error (an Error value, or text that is no number).
      /// </summary>
      public Error Error { get; private set; }

      public void SetResult(object result)
      {
         Result = result;
         Successful = true;
      }

      public void SetError(Error error)
      {
         Error = error;
         Successful = true;
      }
   }
}
