/*
 * Lets the user reorder the Sheet items of a ListBox by dragging them. The three preview mouse
 * handlers share state through DragDropElement values attached to the ListBox: the dragged object
 * set on mouse down, and the ListBoxItem last marked as the target during moves. Mouse down
 * records the item under the pointer and captures the mouse. While the ListBox holds capture, each
 * move replaces the triangle adorner on the hovered item. Mouse up moves the dragged sheet to the
 * index of the sheet under the pointer, then clears adorners, the stored object and the capture,
 * so mouse down must come first for a drag to take effect.
 */
namespace AlroRia.Spreadsheet.UI
{
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// Provides the resources used to drag and drop items in a ListBox.
    /// </summary>
    public partial class DragDropListBoxResources : System.Windows.ResourceDictionary
    {
        public DragDropListBoxResources()
        {
            // Loads the resources declared in the matching XAML.
            this.InitializeComponent();
        }

        /// <summary>
        /// Helper class that draws a triangle point to an item.
        /// </summary>
        private class TriangleAdorner : Adorner
        {
            /// <summary>
            /// Adorner drawn on a ListBoxItem to mark where a dragged sheet would land.
            /// </summary>
            public TriangleAdorner(UIElement adornedElement)
                : base(adornedElement)
            {
            }

            /// <summary>
            /// Draws a small filled triangle near the top-left corner of the adorned item, with its
            /// point aimed down at the item's top edge.
            /// </summary>
            protected override void OnRender(DrawingContext drawingContext)
            {
                Rect mybounds = new Rect(this.AdornedElement.DesiredSize);
                Brush brush = Brushes.Black;

                // A Rect built from a Size always starts at X 0, so right becomes -4 and the
                // triangle spans x -4 to 4, centred on the item's left edge.
                double right = mybounds.TopLeft.X;
                right -= 4;

                // The vertices are (-4,-3), (4,-3) and (0,1.5): a flat top 3 units above the item
                // and an apex 1.5 units inside it. The figure is filled black, has no pen and is
                // closed.
                GeometryDrawing drawing = new GeometryDrawing(
                    brush, null,
                    new PathGeometry(
                        new PathFigure[]
                    {
                        new PathFigure(
                            new Point(right + 0, -3),
                            new PathSegment[]
                            {
                                new LineSegment(new Point(right + 0, -3), true),
                                new LineSegment(new Point(right + 8, -3), true),
                                new LineSegment(new Point(right + 4, 1.5), true),
                                new LineSegment(new Point(right + 0, -3), true)
                            },
                            true)
                    }
                ));

                drawingContext.DrawDrawing(drawing);
            }
        }

        /// <summary>
        /// Starts a potential drag by remembering which item was pressed.
        /// </summary>
        private void ListBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Take control of the mouse
            ListBox lb = (ListBox)sender;

            UIElement dataContainer;
            // Only the item data is needed here; the container result is ignored.
            object data = GetObjectDataFromPoint(lb, e.GetPosition(lb), out dataContainer);
            if (data != null)
            {
                DragDropElement.SetObject(lb, data);
            }

            // The mouse is captured even when no item was hit, so move and up events keep reaching
            // this ListBox while the pointer is outside it.
            lb.CaptureMouse();
        }

        /// <summary>
        /// Get the item at the given point.
        /// </summary>
        private static object GetObjectDataFromPoint(ListBox source, Point point, out UIElement dataContainer)
        {
            // Throws ArgumentNullException when source is null.
            if (source == null)
                throw new System.ArgumentNullException("source");

            dataContainer = null;

            // InputHitTest returns the deepest element under the point, such as a TextBlock inside
            // an item template, or null over empty space.
            UIElement element = source.InputHitTest(point) as UIElement;
            if (element != null)
            {
                // UnsetValue means "not an item container yet", so the loop climbs parents until
                // ItemContainerGenerator recognises a container.
                object data = DependencyProperty.UnsetValue;
                while (data == DependencyProperty.UnsetValue)
                {
                    // Walk the visual tree to get the ListBoxItem
                    // that owns this element
                    data = source.ItemContainerGenerator.
                    ItemFromContainer(element);

                    if (data == DependencyProperty.UnsetValue)
                        element = VisualTreeHelper.GetParent(element) as UIElement;

                    // Reaching the ListBox itself means the point is over the list but not over
                    // any item, so there is no data.
                    if (element == source)
                        return null;
                }

                if (data != DependencyProperty.UnsetValue)
                {
                    // element is now the item container whose data was found, which the move
                    // handler uses as the adorner target.
                    dataContainer = element;
                    return data;
                }
            }

            return null;
        }

        /// <summary>
        /// Completes the drag. For example, with items [A, B, C], pressing on A and releasing over
        /// C gives Move(0, 2), which leaves [B, C, A].
        /// </summary>
        private void ListBox_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            ListBox lb = (ListBox)sender;
            Sheet data = DragDropElement.GetObject(lb) as Sheet;

            // Find the target for this potential drop
            UIElement dataContainer;
            Sheet target = GetObjectDataFromPoint(lb, e.GetPosition(lb), out dataContainer) as Sheet;

            if (data != null)
            {
                // Throws InvalidCastException unless ItemsSource is an
                // ObservableCollection<Sheet>.
                ObservableCollection<Sheet> lbItemsSource = (ObservableCollection<Sheet>)lb.ItemsSource;

                int indexFrom = lbItemsSource.IndexOf(data);
                int indexTo = lbItemsSource.IndexOf(target);

                // Nothing moves when the pointer is released off any item, over the same item, or
                // when the dragged sheet is not in the collection.
                if (target != null && indexFrom != indexTo && indexFrom >= 0)
                {
                    lbItemsSource.Move(indexFrom, indexTo);
                }
            }

            // Clean up the adorners
            RemoveAdorners(lb, AdornerLayer.GetAdornerLayer((Visual)lb.Parent));

            // Release the mouse capture
            DragDropElement.SetObject(lb, null);
            // Capture is released on every mouse up, whether or not a move happened.
            lb.ReleaseMouseCapture();
        }

        /// <summary>
        /// Gives drag feedback only between mouse down and mouse up, the period in which this
        /// ListBox holds capture.
        /// </summary>
        private void ListBox_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            ListBox lb = (ListBox)sender;

            // Without this check, plain hovering would also draw triangles.
            if (Mouse.Captured != lb)
                return;

            // Get the position of the mouse relative to the listbox
            Point p = e.GetPosition(lb);

            UIElement dataContainer;
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(lb.Parent as Visual);
            // Removing the previous target's adorner first keeps at most one triangle visible.
            RemoveAdorners(lb, layer);
            // Only the container output is used, to find the hovered item.
            GetObjectDataFromPoint(lb, p, out dataContainer);
            if (dataContainer != null)
            {
                // Add the new adorner triangle pointing where the item would drop
                ListBoxItem lbi = (ListBoxItem)dataContainer;
                // The target is recorded so the next RemoveAdorners call can find the triangle
                // added below.
                DragDropElement.SetTarget(lb, lbi);

                // The adorner goes on the layer found from the ListBox's parent, the same layer
                // that RemoveAdorners searches.
                layer.Add(new TriangleAdorner(lbi));
            }
        }

        /// <summary>
        /// Clean up the adorners
        /// </summary>
        private void RemoveAdorners(ListBox lb, AdornerLayer layer)
        {
            // Removes only the adorners of the last recorded target. GetAdorners returns null when
            // that element has none.
            ListBoxItem target = DragDropElement.GetTarget(lb);
            if (target != null)
            {
                Adorner[] adorners = layer.GetAdorners(target);
                if (adorners != null)
                {
                    foreach (Adorner adorner in adorners)
                    {
                        layer.Remove(adorner);
                    }
                }
            }
        }
    }
}
