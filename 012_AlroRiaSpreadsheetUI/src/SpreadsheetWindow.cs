using AlroRia.UI;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// The spreadsheet's main window: a RibbonWindow holding the SpreadsheetRibbon, with the
    /// application menu and the quick access toolbar taken from the resources under their
    /// SpreadsheetWindowComponents keys. Setting a part to null removes it from the window.
    /// </summary>
    public class SpreadsheetWindow : RibbonWindow
    {
        public SpreadsheetWindow()
        {
            Ribbon = new SpreadsheetRibbon();
            SetResourceReference(ApplicationMenuProperty, SpreadsheetWindowComponents.ApplicationMenuKey);
            SetResourceReference(QuickAccessToolbarProperty, SpreadsheetWindowComponents.QuickAccessToolbarKey);
        }
    }
}
