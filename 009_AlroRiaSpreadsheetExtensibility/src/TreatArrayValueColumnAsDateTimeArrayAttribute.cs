using System;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// A params DateTime[] parameter also accepts a range or array: its values are read as
   /// dates, in row order, and empty cells are skipped.
   /// </summary>
   [AttributeUsage(AttributeTargets.Parameter)]
   public sealed class TreatArrayValueColumnAsDateTimeArrayAttribute : Attribute
   {
   }
}
