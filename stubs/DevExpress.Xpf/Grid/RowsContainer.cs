// Stands in for the vendor grid's rows container: Items holds one RowData per row of the grid, in
// the order shown (after the user's sorting), read afresh on every access.
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    public class RowsContainer
    {
        readonly DataGrid _grid;

        internal RowsContainer(DataGrid grid)
        {
            _grid = grid;
        }

        public ObservableCollection<RowDataBase> Items
        {
            get { return new ObservableCollection<RowDataBase>(_grid.Items.Cast<object>().Select(row => new RowData { Row = row })); }
        }
    }
}
