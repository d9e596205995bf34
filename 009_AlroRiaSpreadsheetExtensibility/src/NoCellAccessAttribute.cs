using System;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// The cell or range itself (ICell or IRange) is passed, never its value.
   /// </summary>
   [AttributeUsage(AttributeTargets.Parameter)]
   public sealed class NoCellAccessAttribute : Attribute
   {
   }
}
