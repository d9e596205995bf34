// Stands in for DevExpress.Xpf.Grid.GridColumn: a DataGrid text column showing the row property
// named by FieldName.
using System.Windows.Controls;
using System.Windows.Data;

namespace DevExpress.Xpf.Grid
{
    public class GridColumn : DataGridTextColumn
    {
        string _fieldName;

        public string FieldName
        {
            get { return _fieldName; }
            set
            {
                _fieldName = value;
                Binding = new Binding(value);
            }
        }
    }
}
