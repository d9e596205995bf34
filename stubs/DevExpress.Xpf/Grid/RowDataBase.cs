// Stands in for DevExpress.Xpf.Grid.RowDataBase, the base of the grid's row descriptions.
namespace DevExpress.Xpf.Grid
{
    public class RowDataBase
    {
    }
}
