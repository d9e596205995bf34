/*
 * Contract for a menu-labelled data module that holds a settable workbook and grid, takes a JSON
 * table format, and copies data to a spreadsheet.
 */
namespace AlroRia.Spreadsheet.UI.Interfaces
{
    using DevExpress.Xpf.Grid;

    public interface IDataModule
    {
        string MenuText { get; }
        Workbook CurrentWorkbook { get; set; }
        GridControl CurrentGridControl { get; set; }

        void DefineTableJsonFormat(Formats.JsonDataTableFormat structure);
        void CopyToSpreadsheet();
    }
}
