/*
 * Turns the rows of a spreadsheet table into end-of-day data queries, sends them through a service
 * client, shows the answer in a grid and can copy that grid into the active worksheet.
 * DefineTableJsonFormat drives the flow: it finds where the MARKET, BEGIN, END and TICKER headers
 * sit, MapQueries builds a query per usable row through getRowColumn, ReduceQueries merges equal
 * queries, and MappedQueries converts them to the service's types before ComputeQueries. The
 * column positions and _AllQueries are shared state reset at the start of each
 * DefineTableJsonFormat call. CurrentGridControl must be set before that call, and CurrentWorkbook
 * before CopyToSpreadsheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.UI.Interfaces;

using DevExpress.Xpf.Grid;

using EODQuery = Modularity.DataModules.EODDataModule.EODQuery;

using Modularity.EODServices;

using EvriMex.SessionManager;
using System.Runtime.CompilerServices;

namespace Modularity
{
    public class EODDataModule : IDataModule
    {
        /// <summary>
        /// Created once in the constructor and reused for every table this module queries.
        /// </summary>
        private EODServices.EODServicesClient aEodServicesClient;
        private String _menuText;

        private Workbook _currentWorkbook = null;
        private GridControl _currentGridControl = null;

        private AlroRia.Spreadsheet.Formats.JsonDataTableFormat _JsonTableStructure = null;

        /// <summary>
        /// Filled by MapQueries and read by MappedQueries; DefineTableJsonFormat clears it for each
        /// table, so only that table's queries are sent.
        /// </summary>
        private List<EODQuery> _AllQueries = null;

        /// <summary>
        /// Each header text is paired with the position where it was found; -1 means the table has
        /// no such header, which getRowColumn turns into a null cell value.
        /// </summary>
        private String strMarketColumn = "MARKET";
        private Int32 _MarketColumnIndex = -1;

        private String strBeginDateColumn = "BEGIN";
        private Int32 _BeginDateColumnIndex = -1;

        private String strEndDateColumn = "END";
        private Int32 _EndDateColumnIndex = -1;

        private String strTickerColumn = "TICKER";
        private Int32 _TickerColumnIndex = -1;

        #region ctor

        /// <summary>
        /// Creating the list here lets DefineTableJsonFormat clear it without a null check.
        /// </summary>
        public EODDataModule() :
            base() 
        {
            _AllQueries = new List<EODQuery>();

            aEodServicesClient = new EODServicesClient();
        }

        #endregion ctor

        #region private stuff

        /// <summary>
        /// Merges the queries that ask for the same market, tickers and time intervals into the
        /// first of them, which keeps the row indexes of all; the others are dropped, so rows
        /// that ask the same are asked once.
        /// </summary>
        private void ReduceQueries()
        {
            List<EODQuery> reducedQueries = new List<EODQuery>();

            foreach (EODQuery query in _AllQueries)
            {
                // A null Tickers list counts as empty, and intervals must match in the same order.
                // For example, rows 0 and 3 both with market M, ticker A and no dates give one
                // query whose row indexes are 0 and 3.
                EODQuery sameQuery = reducedQueries.FirstOrDefault(reduced =>
                    reduced.Market == query.Market
                    && reduced.FullMarketQuery == query.FullMarketQuery
                    && reduced.FullTimeLine == query.FullTimeLine
                    && (reduced.Tickers ?? new List<String>()).SequenceEqual(query.Tickers ?? new List<String>())
                    && reduced.TimeIntervals.SequenceEqual(query.TimeIntervals));

                if (sameQuery == null)
                {
                    reducedQueries.Add(query);
                }
                else
                {
                    // The kept query is the first one seen, and later row indexes are appended in
                    // the order their rows came.
                    sameQuery.OriginalQueryRowIndexes.AddRange(query.OriginalQueryRowIndexes);
                }
            }

            // Queries keep the order in which each distinct query first appeared.
            _AllQueries = reducedQueries;
        }

        /// <summary>
        /// Builds one service query per entry in _AllQueries, in the same order.
        /// </summary>
        private List<EODServices.EODQuery> MappedQueries()
        {
            List<EODServices.EODQuery> retVal = new List<EODServices.EODQuery>();

            foreach(EODQuery query in _AllQueries)
            {
                EODServices.EODQuery mappedQuery = new EODServices.EODQuery();
                mappedQuery.Market = query.Market;
                mappedQuery.FullMarketQuery = query.FullMarketQuery;

                mappedQuery.FullTimeLine = query.FullTimeLine;

                // Full-market queries carry no tickers, so they go out as an empty array rather
                // than null.
                if(query.Tickers == null)
                {
                    mappedQuery.Tickers = new string[0];
                }
                else
                {
                    mappedQuery.Tickers = query.Tickers.ToArray();
                }

                mappedQuery.TimeIntervals = new EODServices.EODQuery.TimeInterval[query.TimeIntervals.Count];

                Int32 indexTimeLine = 0;
                foreach (EODQuery.TimeInterval eodQueryTimeInterval in query.TimeIntervals)
                {
                    mappedQuery.TimeIntervals[indexTimeLine] = new EODServices.EODQuery.TimeInterval();

                    // A null end is not copied, so the service interval keeps the default value it
                    // was created with.
                    if (eodQueryTimeInterval.begin != null)
                    {
                        mappedQuery.TimeIntervals[indexTimeLine].begin = eodQueryTimeInterval.begin.Value;
                    }

                    if (eodQueryTimeInterval.end != null)
                    {
                        mappedQuery.TimeIntervals[indexTimeLine].end = eodQueryTimeInterval.end.Value;
                    }

                    indexTimeLine++;
                }
                
                retVal.Add(mappedQuery);
            }

            return retVal;
        }

        #endregion private stuff

        #region IDataModule interface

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
        /// Reads a cell by reflection from the row's property named Col plus the header position,
        /// e.g. TICKER found at position 2 reads Col2. Returns null when the header is missing, for
        /// any other column name, or when the cell itself is null, so callers cannot tell these
        /// cases apart. The row type must expose a ColN property for each position found, or
        /// GetProperty returns null and GetValue throws.
        /// </summary>
        private Object getRowColumn(Object itemRow, String columnName)
        {
            Object currentColumnObject = null;
            // The cases repeat the literals held in the str fields, so changing those field values
            // makes every lookup fall through and return null.
            switch (columnName)
            {
                case "MARKET":
                    if (_MarketColumnIndex == -1)
                    {
                        currentColumnObject = null;
                    }
                    else
                    {
                        currentColumnObject = itemRow.GetType().GetProperty("Col" + _MarketColumnIndex).GetValue(itemRow);
                    }
                    break;
                case "BEGIN":
                    if (_BeginDateColumnIndex == -1)
                    {
                        currentColumnObject = null;
                    }
                    else
                    {
                        currentColumnObject = itemRow.GetType().GetProperty("Col" + _BeginDateColumnIndex).GetValue(itemRow);
                    }
                    break;
                case "END":
                    if (_EndDateColumnIndex == -1)
                    {
                        currentColumnObject = null;
                    }
                    else
                    {
                        currentColumnObject = itemRow.GetType().GetProperty("Col" + _EndDateColumnIndex).GetValue(itemRow);
                    }
                    break;
                case "TICKER":
                    if (_TickerColumnIndex == -1)
                    {
                        currentColumnObject = null;
                    }
                    else
                    {
                        currentColumnObject = itemRow.GetType().GetProperty("Col" + _TickerColumnIndex).GetValue(itemRow);
                    }
                    break;
            }

            return currentColumnObject;
        }

        /// <summary>
        /// Builds one query per row and records the row's position in the list as its original
        /// index.
        /// </summary>
        private void MapQueries(List<Object> rows)
        {
            List<String> currentListTickers = new List<string>();

            // The index advances for skipped rows too, so recorded indexes keep matching row
            // positions.
            Int32 index = 0;
            foreach(Object itemRow in rows)
            {
                Object itemRowTicker = getRowColumn(itemRow, strTickerColumn);
                
                EODQuery currentEODQuery = new EODQuery();
                currentEODQuery.OriginalQueryRowIndexes.Add(index);

                // An empty market cell leaves Market null rather than an empty string.
                if (getRowColumn(itemRow, strMarketColumn) != null)
                    currentEODQuery.Market = getRowColumn(itemRow, strMarketColumn).ToString();


                Object itemBegin = getRowColumn(itemRow, strBeginDateColumn);
                Object itemEnd = getRowColumn(itemRow, strEndDateColumn);

                // An interval is added only when at least one date cell has a value; a row with
                // neither keeps an empty TimeIntervals list.
                if(itemBegin != null || itemEnd != null)
                {
                    EODQuery.TimeInterval currentEODQueryTimeInterval = new EODQuery.TimeInterval();

                    if(itemBegin != null)
                    {
                        // A non-DateTime value such as text leaves begin at its default null.
                        // Going through ToString and Parse keeps the date and time but drops
                        // fractions of a second.
                        if (itemBegin is DateTime)
                            currentEODQueryTimeInterval.begin = DateTime.Parse(itemBegin.ToString());
                    }
                    else
                    {
                        currentEODQueryTimeInterval.begin = null;
                    }

                    if(itemEnd != null)
                    {
                        if (itemEnd is DateTime)
                            currentEODQueryTimeInterval.end = DateTime.Parse(itemEnd.ToString());
                    }
                    else
                    {
                        currentEODQueryTimeInterval.end = null;
                    }

                    currentEODQuery.TimeIntervals.Add(currentEODQueryTimeInterval);
                }

                // A row with no ticker, or any row when the table has no TICKER header, becomes a
                // full-market query and is kept only if a MARKET header exists. A row with a
                // ticker is always kept, even with a null market.
                if(itemRowTicker == null)
                {
                    currentEODQuery.FullMarketQuery = true;
                    if(_MarketColumnIndex != -1)
                        _AllQueries.Add(currentEODQuery);         
                }
                else
                {
                    currentEODQuery.FullMarketQuery = false;
                    currentEODQuery.Tickers = new List<string>();
                    currentEODQuery.Tickers.Add(itemRowTicker.ToString());
                    _AllQueries.Add(currentEODQuery);
                }
                

                index++;
            }
        }

        public void DefineTableJsonFormat(AlroRia.Spreadsheet.Formats.JsonDataTableFormat structure)
        {
            _JsonTableStructure = structure;

            // get rows / columns from crosscomm as is
            System.Collections.ObjectModel.ObservableCollection<Object> rows = CodeSession.Instance.GetDataGridRowsExternal(structure);
            Dictionary<String, String> columnNames = CodeSession.Instance.GetDataGridColumnsNames();

            // fieldIndex follows the dictionary's enumeration order and must line up with the ColN
            // property numbering of the rows. Headers must match exactly, and a repeated header
            // keeps the last position. The queries and positions of an earlier table are dropped.
            _AllQueries.Clear();
            _MarketColumnIndex = -1;
            _BeginDateColumnIndex = -1;
            _EndDateColumnIndex = -1;
            _TickerColumnIndex = -1;
            // Starts at zero and counts every column, matched or not, so positions stay aligned.
            int fieldIndex = 0;
            foreach (KeyValuePair<String, String> item in columnNames)
            {
                switch (item.Value)
                {
                    case "MARKET":
                        _MarketColumnIndex = fieldIndex;
                        break;
                    case "BEGIN":
                        _BeginDateColumnIndex = fieldIndex;
                        break;
                    case "END":
                        _EndDateColumnIndex = fieldIndex;
                        break;
                    case "TICKER":
                        _TickerColumnIndex = fieldIndex;
                        break;
                    default:
                        break;
                }

                fieldIndex++;
            }
            
            // Map all queries .net way
            MapQueries(rows.ToList());
            
            // Optimize queries
            ReduceQueries();

            EODServices.EODQuery[] mappedQueries = MappedQueries().ToArray();
            // The call blocks until the service answers, and its result replaces the grid's
            // ItemsSource, so the grid's columns come from the returned data type.
            EODServices.TickerData[] allEODData = aEodServicesClient.ComputeQueries(mappedQueries);

            // update gridview for demo
            CurrentGridControl.ItemsSource = allEODData;            

        }

        /// <summary>
        /// Writes grid field names as a header row at the active cell and each item below it,
        /// reading each value by reflection from the property named by the column's FieldName.
        /// ItemsSource must hold the data set by DefineTableJsonFormat, and every column's
        /// FieldName must be a property of that item type.
        /// </summary>
        public void CopyToSpreadsheet()
        {
            Worksheet currentWorksheet = CurrentWorkbook.GetActiveWorksheet();            
            
            // Nothing is written when the workbook has no active worksheet.
            if (currentWorksheet != null)
            {
                var activeCell = currentWorksheet.ActiveCell;

                Int32 row = activeCell.Row.Index;
                Int32 column = activeCell.Column.Index;

                System.Collections.IEnumerable enumrableRows = (System.Collections.IEnumerable)CurrentGridControl.ItemsSource;
                Int32 columnsCount = CurrentGridControl.Columns.Count;

                // set header
                for (Int32 colIdx = 0; colIdx < columnsCount; colIdx++)
                {
                    String fieldName = CurrentGridControl.Columns[colIdx].FieldName;
                    currentWorksheet[row, column + colIdx].Value = fieldName;
                }


                // enumerate rows
                Int32 rowOffset = 1;
                foreach(Object itemRow in enumrableRows)
                {
                    for (Int32 colIdx = 0; colIdx < columnsCount; colIdx++)
                    {
                        // get field name
                        String fieldName = CurrentGridControl.Columns[colIdx].FieldName;

                        // get value
                        Object currentRowValue = itemRow.GetType().GetProperty(fieldName).GetValue(itemRow);

                        // set value
                        if (currentRowValue is DateTime)
                        {
                            // The date format is applied before the value is set.
                            AlroRia.Spreadsheet.CellFormatter.ApplyDateFormat(currentWorksheet[row + rowOffset, column + colIdx], currentRowValue);
                            currentWorksheet[row + rowOffset, column + colIdx].Value = currentRowValue;
                        }
                        else if (currentRowValue is double)
                        {
                            // The double reaches the cell only through TrySetDouble, given its
                            // text form.
                            AlroRia.Spreadsheet.CellFormatter.TrySetDouble(currentWorksheet[row + rowOffset, column + colIdx], currentRowValue.ToString());
                        }
                        else
                        {
                            currentWorksheet[row + rowOffset, column + colIdx].Value = currentRowValue;
                        }
                    }

                    rowOffset++;

                    // suppress unlimited rows
                    if (rowOffset > 5000)
                    {
                        // rowOffset starts at 1 for the header, so this stops after 5000 data
                        // rows, when rowOffset reaches 5001.
                        break;
                    }
                }

            }
        }
        #endregion
    }
}
