using System;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// The parameter takes no formula argument: the engine passes the IWorksheet being calculated.
   /// </summary>
   [AttributeUsage(AttributeTargets.Parameter)]
   public sealed class WorksheetContextAttribute : Attribute
   {
   }
}
