// Stands in for DevExpress.Xpf.Grid.GridControl: a ContentControl showing a read-only WPF DataGrid.
// Without declared columns it makes one column per public property of the first item, its header
// the property name, as soon as ItemsSource is set.
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    public class GridControl : ContentControl
    {
        readonly DataGrid _grid = new DataGrid { AutoGenerateColumns = false, CanUserAddRows = false, IsReadOnly = true };
        readonly ObservableCollection<GridColumn> _columns = new ObservableCollection<GridColumn>();
        bool _generatedColumns;

        public GridControl()
        {
            Content = _grid;
            View = new DataViewBase(_grid);
            _columns.CollectionChanged += (sender, e) =>
            {
                _grid.Columns.Clear();
                foreach (GridColumn column in _columns)
                    _grid.Columns.Add(column);
            };
        }

        public ObservableCollection<GridColumn> Columns { get { return _columns; } }

        public DataViewBase View { get; private set; }

        public object ItemsSource
        {
            get { return _grid.ItemsSource; }
            set
            {
                _grid.ItemsSource = (IEnumerable)value;
                if (_columns.Count > 0 && !_generatedColumns)
                    return;
                _columns.Clear();
                object first = value == null ? null : ((IEnumerable)value).Cast<object>().FirstOrDefault();
                if (first != null)
                    foreach (var property in first.GetType().GetProperties())
                        _columns.Add(new GridColumn { FieldName = property.Name, Header = property.Name });
                _generatedColumns = true;
            }
        }
    }
}
