/*
 * Pairs a table with one of its columns; both references are set once in the constructor and are
 * only read afterwards.
 */
namespace AlroRia.Spreadsheet.UI
{
    internal class TableColumn
    {
        Table _table;
        Column _column;

        public TableColumn(Table table, Column column)
        {
            _column = column;
            _table = table;
        }

        public Table Table
        {
            get { return _table; }
        }
        
        public Column Column
        {
            get { return _column; }
        }
    }
}
