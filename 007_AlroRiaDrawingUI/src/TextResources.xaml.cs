/*
 * Keeps one shared TextResources to serve the small text body template, and syncs a RichTextBox
 * with its TextBody: the document is copied in when the box loads and written back when it loses
 * focus.
 */
using System.Windows;
using System.Windows.Controls;
using AlroRia.UI;

namespace AlroRia.Drawing.UI
{
    public partial class TextResources : ResourceDictionary
    {
        private static readonly TextResources _singleton = new TextResources();

        public TextResources()
        {
            InitializeComponent();
        }

        private void OnLoaded(object sender, RoutedEventArgs args)
        {
            // Both handlers throw InvalidCastException if the sender or its DataContext has
            // another type.
            var richTextBox = (RichTextBox)sender;
            var textBody = (TextBody)richTextBox.DataContext;
            richTextBox.Document = textBody.Document;
        }

        public static DataTemplate SmallTextBodyTemplate
        {
            get { return (DataTemplate)_singleton["smallTextBodyTemplate"]; }
        }

        private void UIElement_OnLostFocus(object sender, RoutedEventArgs e)
        {
            var richTextBox = (RichTextBox)sender;
            var textBody = (TextBody)richTextBox.DataContext;
            textBody.Document = richTextBox.Document;
        }
    }
}
