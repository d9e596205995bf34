/*
 * Shows a table's rows as they come in a grid and copies what the grid holds into the active
 * worksheet. DefineTableJsonFormat fetches the rows and a field-name-to-header map from the
 * session, binds the rows to the grid and renames matching grid columns. CopyToSpreadsheet reads
 * the grid view's root rows and writes their Col0 to ColN-1 values from the active cell on, with
 * no header row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.UI.Interfaces;

using DevExpress.Xpf.Grid;

using EvriMex.SessionManager;

namespace Modularity
{
    public class StandardBigDataModule : IDataModule
    {
        // module params		
        private String _menuText;

        private AlroRia.Spreadsheet.Formats.JsonDataTableFormat _JsonTableStructure = null;

        private System.Collections.ObjectModel.ObservableCollection<Object> _DynamicGridSource = null;        

        #region IDataModule interface
        Workbook _currentWorkbook = null;
        GridControl _currentGridControl = null;

        public String MenuText
        {
            get
            {
                return _menuText;
            }
        }

        public Workbook CurrentWorkbook 
        { 
            get
            {
                return _currentWorkbook;
            }

            set
            {
                _currentWorkbook = value;
            }
        }

        public GridControl CurrentGridControl
        {
            get
            {
                return _currentGridControl;
            }

            set
            {
                _currentGridControl = value; 
            }
        }

        /// <summary>
        /// Holds the same collection that DefineTableJsonFormat binds as the grid's ItemsSource.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Object> DynamicGridSource
        {
            get
            {
                return _DynamicGridSource;
            }

            set
            {
                _DynamicGridSource = value;
            }
        }

        public void DefineTableJsonFormat(AlroRia.Spreadsheet.Formats.JsonDataTableFormat structure)
        {
            _JsonTableStructure = structure;
            
            // get rows / columns from crosscomm as is
            System.Collections.ObjectModel.ObservableCollection<Object> rows = CodeSession.Instance.GetDataGridRowsExternal(structure);
            Dictionary<String, String> columnNames = CodeSession.Instance.GetDataGridColumnsNames();

            // set rows
            DynamicGridSource = rows;
            // Headers go only to columns already in Columns when the loop runs: every column whose
            // FieldName equals a key gets that header, and keys with no matching column are
            // ignored.
            CurrentGridControl.ItemsSource = DynamicGridSource;
            // set columns
            foreach (KeyValuePair<String, String> item in columnNames)
            {
                String currentFieldName = item.Key;
                String headerName = item.Value;

                // iterate grid columns
                for (Int32 gridIndex = 0; gridIndex < CurrentGridControl.Columns.Count; gridIndex ++)
                {
                    if(CurrentGridControl.Columns[gridIndex].FieldName == currentFieldName)
                    {
                        CurrentGridControl.Columns[gridIndex].Header = headerName;
                    }
                }
            }
        }

        public void CopyToSpreadsheet()
        {
            Worksheet currentWorksheet = CurrentWorkbook.GetActiveWorksheet();
            if (currentWorksheet != null)
            {
                var activeCell = currentWorksheet.ActiveCell;

                Int32 row = activeCell.Row.Index;
                Int32 column = activeCell.Column.Index;

                // Rows are taken from the view's root rows container, not from ItemsSource.
                System.Collections.ObjectModel.ObservableCollection<DevExpress.Xpf.Grid.RowDataBase> myObjectGridData = CurrentGridControl.View.RootRowsContainer.Items;

                Int32 columnsCount = CurrentGridControl.Columns.Count;

                // enumerate rows
                Int32 rowOffset = 0;

                foreach (DevExpress.Xpf.Grid.RowDataBase itemRow in myObjectGridData)
                {
                    // get current row
                    Object itemRowValue = ((DevExpress.Xpf.Grid.RowData)(Object)itemRow).Row;

                    for (Int32 colIdx = 0; colIdx < columnsCount; colIdx++)
                    {
                        // get value
                        Object currentRowValue = itemRowValue.GetType().GetProperty("Col" + colIdx).GetValue(itemRowValue);

                        // set value                        
                        currentWorksheet[row + rowOffset, column + colIdx].Value = currentRowValue;
                    }

                    rowOffset++;

                    // suppress unlimited counter of cells
                    if (rowOffset > 5000)
                    {
                        // rowOffset starts at 0 and there is no header row, so this stops only
                        // after 5001 rows have been written, when rowOffset reaches 5001.
                        break;
                    }
                }

            }
        }
        #endregion
    }
}
