using System;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// An ICell parameter also accepts a range; its first cell is passed.
   /// </summary>
   [AttributeUsage(AttributeTargets.Parameter)]
   public sealed class AcceptsRangeFirstCellAttribute : Attribute
   {
   }
}
