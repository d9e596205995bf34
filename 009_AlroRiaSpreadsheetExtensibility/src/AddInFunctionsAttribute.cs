using System;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// Marks a static class whose public static methods are worksheet functions, each named by its
   /// method name in upper case unless an AddInFunctionAttribute names it.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class)]
   public sealed class AddInFunctionsAttribute : Attribute
   {
   }
}
