using System;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// A number passed where a boolean is wanted is taken as true when not zero. On a class it holds
   /// for every function of the class, on a method for each of its parameters.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Parameter)]
   public sealed class AllowDoubleToBooleanConversionAttribute : Attribute
   {
   }
}
