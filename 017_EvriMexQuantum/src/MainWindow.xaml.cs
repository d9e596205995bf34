using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.Formats;
using AlroRia.Spreadsheet.UI;
using AlroRia.Spreadsheet.UI.Interfaces;
using AlroRia.UI.Interfaces;
using DevExpress.Xpf.Grid;
using Modularity;

namespace EvriMex.Quantum
{
    /// <summary>
    /// The main window: the ribbon and status bar of a spreadsheet window over the open documents,
    /// the login and register dialogs, and the two data modules with the grids they fill from the
    /// sheet table under the active cell and copy back into the sheet. The workbook view shows the
    /// current document's workbook; its worksheet grid holds the sheet's commands. The window
    /// handles the File tab's commands: new, open, save, save as and close.
    /// </summary>
    public partial class MainWindow
    {
        readonly ObservableCollection<DocumentContainer> _documents = new ObservableCollection<DocumentContainer>();
        readonly BiffFormat _biff = new BiffFormat();
        readonly ModuleViewModel<StandardBigDataModule> _bigData = new ModuleViewModel<StandardBigDataModule>();
        readonly ModuleViewModel<EODDataModule> _eod = new ModuleViewModel<EODDataModule>();

        /// <summary>
        /// The current document, the one the window shows.
        /// </summary>
        SpreadsheetDocument _document;

        public MainWindow()
        {
            InitializeComponent();
            // Inherited by the document list, whose handlers move the view's current item.
            SpreadsheetElement.SetDocuments(this, _documents);
            DocumentsView.CurrentChanged += OnCurrentDocumentChanged;
            FileManagerTabContent.NewFileButtonEvent += () => ApplicationCommands.New.Execute(null, this);
            OnNew(this, null);
            bigDataGrid.Tag = _bigData;
            eodGrid.Tag = _eod;
        }

        ICollectionView DocumentsView
        {
            get { return CollectionViewSource.GetDefaultView(_documents); }
        }

        DocumentContainer CurrentContainer
        {
            get { return _documents.First(container => container.Document == _document); }
        }

        /// <summary>
        /// Adds the document to the open ones and makes it the current one.
        /// </summary>
        void AddDocument(SpreadsheetDocument document)
        {
            document.Workbook.CellLinkNavigate += OnCellLinkNavigate;
            document.Workbook.BigDataTableAdded += OnBigDataTableAdded;
            var container = new DocumentContainer(document);
            _documents.Add(container);
            DocumentsView.MoveCurrentTo(container);
        }

        /// <summary>
        /// Shows the document that became current; with none current the window keeps the one
        /// it shows.
        /// </summary>
        void OnCurrentDocumentChanged(object sender, EventArgs e)
        {
            var container = (DocumentContainer)DocumentsView.CurrentItem;
            if (container == null)
                return;
            _document = container.Document;
            // Inherited by the ribbon and every view below, which find their workbook and sheet here;
            // the sheet follows the workbook's active sheet as the sheet tabs change it.
            SpreadsheetElement.SetWorkbook(this, _document.Workbook);
            SetBinding(SpreadsheetElement.WorksheetProperty, new Binding("View.ActiveSheet") { Source = _document.Workbook });
            workbook.Content = _document.Workbook;
        }

        /// <summary>
        /// A cell's link to somewhere outside the workbook opens in the program the system gives it.
        /// </summary>
        void OnCellLinkNavigate(object sender, LinkNavigateEventArgs e)
        {
            Process.Start(e.Uri.ToString());
        }

        void OnNew(object sender, ExecutedRoutedEventArgs e)
        {
            AddDocument(new SpreadsheetDocument(SpreadsheetContext.Default));
        }

        /// <summary>
        /// Opens the file that the recent documents list hands as the parameter, or else the one
        /// chosen in the open dialog.
        /// </summary>
        void OnOpen(object sender, ExecutedRoutedEventArgs e)
        {
            string fileName = e.Parameter as string;
            if (fileName == null)
            {
                var dialog = new AlroRia.UI.OpenFileDialog { Filter = FileFilter };
                if (!dialog.ShowDialog(this).GetValueOrDefault())
                    return;
                fileName = dialog.FileName;
            }
            AddDocument(_biff.Open(fileName));
            RecentlyUsedDocumentManager.Retrieved.AddRecentlyUsedDocument(fileName);
        }

        void OnSave(object sender, ExecutedRoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(_document.FileName))
                OnSaveAs(sender, e);
            else
                Save(_document.FileName);
        }

        void OnSaveAs(object sender, ExecutedRoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.SaveFileDialog { Filter = FileFilter, FileName = _document.Name };
            if (dialog.ShowDialog(this).GetValueOrDefault())
                Save(dialog.FileName);
        }

        void Save(string fileName)
        {
            _biff.Save(_document, fileName);
            _document.FileName = fileName;
            _document.SetFormat(_biff);
            _document.IsDirty = false;
            // Set again so that the document list shows the new name.
            CurrentContainer.Document = _document;
            RecentlyUsedDocumentManager.Retrieved.AddRecentlyUsedDocument(fileName);
        }

        /// <summary>
        /// Drops the current document; the list moves to its neighbour, and the last one closed
        /// leaves a new document.
        /// </summary>
        void OnClose(object sender, ExecutedRoutedEventArgs e)
        {
            DocumentContainer closed = CurrentContainer;
            if (_documents.Count == 1)
                OnNew(this, null);
            _documents.Remove(closed);
        }

        /// <summary>
        /// The file dialogs' filter: the BIFF format's extensions.
        /// </summary>
        string FileFilter
        {
            get
            {
                string patterns = string.Join(";", _biff.Extensions.Select(extension => "*." + extension));
                return "Workbook (" + patterns + ")|" + patterns;
            }
        }

        void OnLogIn(object sender, RoutedEventArgs e)
        {
            ShowDialog(new LoginControl(), "Log in");
        }

        void OnRegister(object sender, RoutedEventArgs e)
        {
            ShowDialog(new RegisterControl(), "Register");
        }

        /// <summary>
        /// Shows the control in a dialog that its OK and Cancel events close.
        /// </summary>
        void ShowDialog(IDialogResultControl control, string title)
        {
            var dialog = new Window { Title = title, Content = control, Owner = this, SizeToContent = SizeToContent.WidthAndHeight };
            control.OnOkButtonClicked += (s, e) => dialog.DialogResult = true;
            control.OnCancelButtonClicked += (s, e) => dialog.DialogResult = false;
            dialog.ShowDialog();
        }

        void OnDefineBigDataTable(object sender, RoutedEventArgs e)
        {
            DefineTable(_bigData, bigDataGrid, _document.Workbook.GetActiveWorksheet().ActiveCell.Table);
        }

        void OnCopyBigDataTable(object sender, RoutedEventArgs e)
        {
            _bigData.CurrentDataModule.CopyToSpreadsheet();
        }

        void OnDefineEODTable(object sender, RoutedEventArgs e)
        {
            DefineTable(_eod, eodGrid, _document.Workbook.GetActiveWorksheet().ActiveCell.Table);
        }

        void OnCopyEODTable(object sender, RoutedEventArgs e)
        {
            _eod.CurrentDataModule.CopyToSpreadsheet();
        }

        /// <summary>
        /// A table that a log-in-gated command adds goes to the module its tag names.
        /// </summary>
        void OnBigDataTableAdded(object sender, BigDataTableAddedEventArgs e)
        {
            if (e.Kind == "MARKETDATA")
                DefineTable(_eod, eodGrid, e.Table);
            else if (e.Kind == "BIGDATATABLE")
                DefineTable(_bigData, bigDataGrid, e.Table);
        }

        /// <summary>
        /// Hands the module the sheet table (the one under the active cell, for the buttons) under
        /// the table's own name and comment, which the module's text boxes then show, with the
        /// workbook and the grid it fills. A table the module refuses is told in a message.
        /// </summary>
        void DefineTable<T>(ModuleViewModel<T> module, GridControl grid, Table table) where T : IDataModule, new()
        {
            if (table == null)
                return;
            module.CurrentTable = table;
            module.TableName = table.Name;
            module.TableComment = table.Comment;
            module.CurrentDataModule.CurrentWorkbook = _document.Workbook;
            module.CurrentDataModule.CurrentGridControl = grid;
            try
            {
                module.CurrentDataModule.DefineTableJsonFormat(new JsonDataTableFormat(table, module.TableName, module.TableComment));
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(this, ex.Message, Title);
            }
        }
    }
}
