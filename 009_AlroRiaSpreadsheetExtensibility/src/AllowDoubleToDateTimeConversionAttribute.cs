using System;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// A number passed where a DateTime is wanted is read as the workbook's serial date
   /// (IWorkbook.DoubleToDateTime).
   /// </summary>
   [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Parameter)]
   public sealed class AllowDoubleToDateTimeConversionAttribute : Attribute
   {
   }
}
