using System;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// Gives a worksheet function a name other than its method's, e.g. "ERROR.TYPE".
   /// </summary>
   [AttributeUsage(AttributeTargets.Method)]
   public sealed class AddInFunctionAttribute : Attribute
   {
      public string Name { get; set; }
   }
}
