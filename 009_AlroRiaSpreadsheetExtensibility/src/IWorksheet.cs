using System;
using System.Linq;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// Different calculation engines have different sets of infromation they use to
   /// answer the reference requests (I call them "request providers"). We need to introduce the 
   /// strongly typed object model queries. This interface mimicsk Workbook's, with addition of
   /// iformation about the worksheet being calculated.
   /// Not all methods make sense within the context of calculation engine's request for
   /// references.
   /// </summary>
   public interface IWorksheet
   {
      /// <summary>
      /// Coerces a raw argument value to the type a formula function needs.
      /// </summary>
      T ChangeType<T>(object v);
      object Info(string type_text);
      object CreateHyperlink(string location, String friendly_name);
      /// <summary>
      /// Parses cell or range from a string.
      /// </summary>
      /// <param name="ref_text">User-provided cell or range</param>
      /// <param name="A1">If true, the text will be parsed is Alpha-Numeric string, otherwise RC formation.</param>
      /// <returns>ICell or IRange</returns>
      object GetRange(String ref_text, bool A1);
      /// <summary>
      /// Builds a range from two corner cells.
      /// </summary>
      IRange CreateRange(ICell cell1, ICell cell2);
      IWorkbook Workbook { get; }
      /// <summary>
      /// abs_num chooses which parts of the address are absolute; sheet_text, when given, names the
      /// sheet in the result.
      /// </summary>
      object Address(int row_num, int column_num,
          int abs_num, bool A1, String sheet_text);
      /// <summary>
      /// Returns a cell by row and column, unlike GetRange, which parses text.
      /// </summary>
      ICell GetCell(int row, int column);
      /// <summary>
      /// fieldAndItems are read as field and item pairs that narrow the lookup.
      /// </summary>
      object GetPivotData(String field, IRange range, params object[] fieldAndItems);
   }
}
