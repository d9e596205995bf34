using System;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// An empty value passed where a number is wanted is taken as 0.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Parameter)]
   public sealed class TreatNullsAsZeroAttribute : Attribute
   {
   }
}
