// Stands in for DevExpress.Xpf.Grid.RowData: Row is the data item the grid row shows.
namespace DevExpress.Xpf.Grid
{
    public class RowData : RowDataBase
    {
        public object Row { get; internal set; }
    }
}
