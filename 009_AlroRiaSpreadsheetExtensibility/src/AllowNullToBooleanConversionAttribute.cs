using System;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// An empty value passed where a boolean is wanted is taken as false.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Parameter)]
   public sealed class AllowNullToBooleanConversionAttribute : Attribute
   {
   }
}
