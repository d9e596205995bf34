/*
 * Binds a RichTextParagraph to plain text. Convert joins the text of every run with no separator,
 * so runs "Hel" and "lo" give "Hello". ConvertBack wraps the edited text in a new paragraph. Input
 * that is not a paragraph, or not a string on the way back, converts to null.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Data;


namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Extracts string from RichTextParagraph.
    /// </summary>
    internal class TextParagraphConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            RichTextParagraph paragraph = value as RichTextParagraph;
            if (paragraph == null)
                return null;
            StringBuilder result = new StringBuilder();
            foreach (RichTextRun run in paragraph.Runs)
            {
                result.Append(run.Text);
            }
            return result.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string theText = value as string;
            if (theText == null)
                return null;
            // The formatting of the original runs cannot come back, since Convert passed on only
            // their text.
            return new RichTextParagraph(theText);
        }

        #endregion
    }
}
