/*
 * Page layout tab content that previews a theme, color scheme or font scheme while the user
 * highlights a menu entry. Each of the three handlers reads the highlighted item from its
 * MenuItem. When nothing is highlighted it turns the workbook's preview mode off. Otherwise it
 * turns preview mode on and then assigns the item to the workbook's theme. The worksheet or
 * selection is taken from the sender, so each sender must carry that spreadsheet context.
 */
using System.Windows.Controls;
using System.Windows;
using AlroRia.UI;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.UI
{
    public partial class PageLayoutTabContent : GroupPanel
    {
        public PageLayoutTabContent()
        {
            InitializeComponent();
        }

        void OnThemePreviewChanged(object sender, RoutedEventArgs args)
        {
            Worksheet worksheet = SpreadsheetElement.GetWorksheet(sender);
            MenuItem menuItem = (MenuItem)sender;

            object item = HighlightElement.GetHighlightedItem(menuItem);

            // A null highlighted item means the pointer has left the entries, so only preview mode
            // is cleared and no scheme is assigned.
            if (item == null)
            {
                worksheet.Workbook.InPreviewMode = false;
                return;
            }

            // Preview mode is switched on before the theme is assigned, so the assignment happens
            // while the workbook is in preview mode.
            worksheet.Workbook.InPreviewMode = true;
            worksheet.Workbook.Theme = (Theme)item;
        }

        void OnColorPreviewChanged(object sender, RoutedEventArgs args)
        {
            // The workbook is reached through the current selection here, not directly through the
            // worksheet as in the other two handlers.
            Range range = SpreadsheetElement.GetSelection(sender);
            MenuItem menuItem = (MenuItem)sender;

            object item = HighlightElement.GetHighlightedItem(menuItem);

            if (item == null)
            {
                range.Worksheet.Workbook.InPreviewMode = false;
                return;
            }

            range.Worksheet.Workbook.InPreviewMode = true;
            range.Worksheet.Workbook.Theme.ColorScheme = (ColorScheme)item;
        }

        void OnFontSchemePreviewChanged(object sender, RoutedEventArgs args)
        {
            Worksheet worksheet = SpreadsheetElement.GetWorksheet(sender);
            MenuItem menuItem = (MenuItem)sender;

            object item = HighlightElement.GetHighlightedItem(menuItem);

            if (item == null)
            {
                worksheet.Workbook.InPreviewMode = false;
                return;
            }

            worksheet.Workbook.InPreviewMode = true;
            worksheet.Workbook.Theme.FontScheme = (FontScheme)item;
        }
    }
}
