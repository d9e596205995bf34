/*
 * Holds the format-name string used to store and look up spreadsheet selections in drag data.
 */
namespace AlroRia.Spreadsheet.UI
{
    internal class DragDropFormats
    {
        public const string SpreadsheetSelection = "SpreadsheetSelection";
    }
}
