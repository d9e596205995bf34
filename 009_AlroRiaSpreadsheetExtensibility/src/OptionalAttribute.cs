using System;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// The argument may be left out; the engine then passes DefaultValue, converted to the
   /// parameter's type (an int for an enum parameter is cast to it). On a params parameter a
   /// missing list is passed as DefaultValue too.
   /// </summary>
   [AttributeUsage(AttributeTargets.Parameter)]
   public sealed class OptionalAttribute : Attribute
   {
      public OptionalAttribute(object defaultValue)
      {
         DefaultValue = defaultValue;
      }

      public object DefaultValue { get; private set; }
   }
}
