using System;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// The parameter takes no formula argument: the engine passes the ICell whose formula calls the function.
   /// </summary>
   [AttributeUsage(AttributeTargets.Parameter)]
   public sealed class CellContextAttribute : Attribute
   {
   }
}
