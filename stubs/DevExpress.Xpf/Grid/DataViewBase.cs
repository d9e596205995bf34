// Stands in for DevExpress.Xpf.Grid.DataViewBase, the grid's view: gives the rows as shown.
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    public class DataViewBase
    {
        internal DataViewBase(DataGrid grid)
        {
            RootRowsContainer = new RowsContainer(grid);
        }

        public RowsContainer RootRowsContainer { get; private set; }
    }
}
