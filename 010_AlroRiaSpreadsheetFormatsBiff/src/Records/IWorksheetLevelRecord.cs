/*
 * Like the workbook pass interfaces, but Apply receives a BiffReaderWorksheetContext instead.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal interface IWorksheetLevelRecord
    {
        void Apply(BiffReaderWorksheetContext context);
    }
}
