/*
 * Code-behind for the document resources, handling the document menu items and the hide and unhide
 * workbook commands. All handlers fetch the document collection attached through
 * SpreadsheetElement.GetDocuments and act on its default collection view, so moving CurrentItem
 * there is what selects the shown document. Hiding and unhiding only flip
 * DocumentContainer.IsVisible; the collection itself is never changed.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;

namespace AlroRia.Spreadsheet.UI
{
    public partial class DocumentsResources : ResourceDictionary
    {
        public DocumentsResources()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The clicked menu item's DataContext is the document it stands for; making it current in
        /// the shared default view switches to it.
        /// </summary>
        private void OnClick(object sender, RoutedEventArgs args)
        {
            MenuItem item = (MenuItem)sender;
            DocumentContainer document = (DocumentContainer)item.DataContext;
            object documents = SpreadsheetElement.GetDocuments(item);
            ICollectionView view = CollectionViewSource.GetDefaultView(documents);
            view.MoveCurrentTo(document);
            args.Handled = true;
        }

        private void OnUnhideWorkbook(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = true;
            ObservableCollection<DocumentContainer> documents = SpreadsheetElement.GetDocuments((DependencyObject)sender);
            // Where is lazy, so hidden documents are found while the loop runs; changing IsVisible
            // alters no collection membership, so enumeration goes on.
            IEnumerable<DocumentContainer> hidden = documents.Where(dd => !dd.IsVisible);
            ICollectionView docs = CollectionViewSource.GetDefaultView(documents);
            foreach(DocumentContainer d in hidden)
            {
                d.IsVisible = true;
                // Each unhidden document becomes current in turn, so the last hidden one in
                // collection order ends up selected.
                docs.MoveCurrentTo(d);
            }
        }

        private void OnHideWorkbook(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = true;
            object documents = SpreadsheetElement.GetDocuments((DependencyObject)sender);
            ICollectionView view = CollectionViewSource.GetDefaultView(documents);
            DocumentContainer document = (DocumentContainer)view.CurrentItem;
            document.IsVisible = false;
            // After hiding, current moves to a neighbour: from position 0 to the next item, from
            // any other position to the previous one, e.g. hiding the third of three selects the
            // second.
            if (!view.IsEmpty)
            {
                if (view.CurrentPosition == 0)
                    view.MoveCurrentToNext();
                else
                    view.MoveCurrentToPrevious();
            }
        }


        private void OnCanUnhideWorkbook(object sender, CanExecuteRoutedEventArgs e)
        {
            var documents = SpreadsheetElement.GetDocuments((DependencyObject)sender);
            // The unhide command is enabled only while at least one document is hidden.
            e.CanExecute = documents.Any(dd => !dd.IsVisible);
            e.Handled = true;
        }
    }
}
