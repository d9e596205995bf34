using System;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// A text passed where a DateTime is wanted is parsed as a date.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Parameter)]
   public sealed class AllowStringToDateTimeConversionAttribute : Attribute
   {
   }
}
