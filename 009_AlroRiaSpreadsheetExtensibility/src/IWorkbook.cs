/*
 * Converts between DateTime values and their double form, in both directions.
 */
using System;

namespace AlroRia.Spreadsheet.Extensibility
{
   public interface IWorkbook
   {
      double DateTimeToDouble(DateTime dt);
      DateTime DoubleToDateTime(double d);
   }
}
