using System;
using System.Globalization;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// Tries its converters in order until one succeeds.
   /// </summary>
   public class CompositeArgumentConverter : IParameterConverter
   {
      private readonly IParameterConverter[] _converters;

      public CompositeArgumentConverter(params IParameterConverter[] converters)
      {
         _converters = converters;
      }

      public void Convert(ConversionData data)
      {
         foreach (IParameterConverter converter in _converters)
         {
            if (data.Successful)
               return;
            converter.Convert(data);
         }
      }

      /// <summary>
      /// To a double: an Error stays an error, numbers pass, true is 1 and false 0, a date becomes
      /// the workbook's serial number and text is read as a number or else as a date; text that
      /// is neither gives #VALUE!. Null and other values are left unconverted.
      /// </summary>
      public static CompositeArgumentConverter ToDoubleConverter()
      {
         return new CompositeArgumentConverter(
            new Step(d => { if (d.Value is Error) d.SetError((Error)d.Value); }),
            new Step(d => { if (d.Value is double) d.SetResult(d.Value); }),
            new Step(d => { if (d.Value is bool) d.SetResult((bool)d.Value ? 1d : 0d); }),
            new Step(d => { if (d.Value is DateTime) d.SetResult(d.Workbook.DateTimeToDouble((DateTime)d.Value)); }),
            new Step(d =>
            {
               string s = d.Value as string;
               double number;
               DateTime date;
               if (s == null)
                  return;
               if (double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number))
                  d.SetResult(number);
               else if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                  d.SetResult(d.Workbook.DateTimeToDouble(date));
               else
                  d.SetError(Errors.ValueError);
            }));
      }

      private sealed class Step : IParameterConverter
      {
         private readonly Action<ConversionData> _convert;

         public Step(Action<ConversionData> convert)
         {
            _convert = convert;
         }

         public void Convert(ConversionData data)
         {
            _convert(data);
         }
      }
   }
}
