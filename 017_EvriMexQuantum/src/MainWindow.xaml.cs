using System.Windows;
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
    /// The main window: the ribbon and status bar of a spreadsheet window over a new document,
    /// the login and register dialogs, and the two data modules with the grids they fill from the
    /// sheet table under the active cell and copy back into the sheet. The workbook view shows the
    /// document's workbook; its worksheet grid holds the sheet's commands.
    /// </summary>
    public partial class MainWindow
    {
        readonly SpreadsheetDocument _document = new SpreadsheetDocument(SpreadsheetContext.Default);
        readonly ModuleViewModel<StandardBigDataModule> _bigData = new ModuleViewModel<StandardBigDataModule>();
        readonly ModuleViewModel<EODDataModule> _eod = new ModuleViewModel<EODDataModule>();

        public MainWindow()
        {
            InitializeComponent();
            // Inherited by the ribbon and every view below, which find their workbook and sheet here.
            SpreadsheetElement.SetWorkbook(this, _document.Workbook);
            Worksheet worksheet = _document.Workbook.GetActiveWorksheet();
            SpreadsheetElement.SetWorksheet(this, worksheet);
            workbook.Content = _document.Workbook;
            bigDataGrid.Tag = _bigData;
            eodGrid.Tag = _eod;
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
            DefineTable(_bigData, bigDataGrid);
        }

        void OnCopyBigDataTable(object sender, RoutedEventArgs e)
        {
            _bigData.CurrentDataModule.CopyToSpreadsheet();
        }

        void OnDefineEODTable(object sender, RoutedEventArgs e)
        {
            DefineTable(_eod, eodGrid);
        }

        void OnCopyEODTable(object sender, RoutedEventArgs e)
        {
            _eod.CurrentDataModule.CopyToSpreadsheet();
        }

        /// <summary>
        /// Hands the module the sheet table under the active cell under the table's own name and
        /// comment, which the module's text boxes then show, with the workbook and the grid it
        /// fills. A table the module refuses is told in a message.
        /// </summary>
        void DefineTable<T>(ModuleViewModel<T> module, GridControl grid) where T : IDataModule, new()
        {
            Table table = _document.Workbook.GetActiveWorksheet().ActiveCell.Table;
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
            catch (System.ArgumentException ex)
            {
                MessageBox.Show(this, ex.Message, Title);
            }
        }
    }
}
