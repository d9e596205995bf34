/*
 * FormulaResult is typed object, so callers must cast the stored result.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal interface IFormulaRecord
    {
        object FormulaResult { get; set; }
    }
}
