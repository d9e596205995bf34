using System;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// A number passed where an enum is wanted is truncated and cast to the enum.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Parameter)]
   public sealed class AllowDoubleToEnumConversionAttribute : Attribute
   {
   }
}
