using System;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// A reference argument is replaced by the value of its cell. Force does so even where the
   /// parameter would otherwise take the reference (an object parameter given a range gets the
   /// range's first cell value); AcceptNull lets an empty cell arrive as null rather than as 0.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Parameter)]
   public sealed class AccessCellValueAttribute : Attribute
   {
      public bool Force { get; set; }
      public bool AcceptNull { get; set; }
   }
}
