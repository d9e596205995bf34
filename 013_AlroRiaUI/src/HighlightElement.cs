using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AlroRia.UI
{
    /// <summary>
    /// Tracks the item under the mouse inside an items control (such as the sub-items of a menu
    /// item) as its HighlightedItem, and raises HighlightedItemChanged on the control whenever it
    /// changes; it goes back to null when the mouse is off the items or the submenu closes. Used for
    /// live previews.
    /// </summary>
    public static class HighlightElement
    {
        public static readonly DependencyProperty HighlightedItemProperty =
            DependencyProperty.RegisterAttached("HighlightedItem", typeof(object), typeof(HighlightElement),
                new FrameworkPropertyMetadata(null, onHighlightedItemChanged));

        public static readonly RoutedEvent HighlightedItemChangedEvent =
            EventManager.RegisterRoutedEvent("HighlightedItemChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(HighlightElement));

        public static object GetHighlightedItem(DependencyObject d)
        {
            return d.GetValue(HighlightedItemProperty);
        }

        public static void SetHighlightedItem(DependencyObject d, object value)
        {
            d.SetValue(HighlightedItemProperty, value);
        }

        /// <summary>
        /// Adding a handler also starts the tracking on the element; handlers added twice track once.
        /// </summary>
        public static void AddHighlightedItemChangedHandler(DependencyObject d, RoutedEventHandler handler)
        {
            var element = (UIElement)d;
            element.AddHandler(HighlightedItemChangedEvent, handler);
            element.RemoveHandler(UIElement.MouseMoveEvent, (MouseEventHandler)onMouseMove);
            element.AddHandler(UIElement.MouseMoveEvent, (MouseEventHandler)onMouseMove, true);
            element.RemoveHandler(MenuItem.SubmenuClosedEvent, (RoutedEventHandler)onClosed);
            element.AddHandler(MenuItem.SubmenuClosedEvent, (RoutedEventHandler)onClosed, true);
        }

        public static void RemoveHighlightedItemChangedHandler(DependencyObject d, RoutedEventHandler handler)
        {
            ((UIElement)d).RemoveHandler(HighlightedItemChangedEvent, handler);
        }

        private static void onMouseMove(object sender, MouseEventArgs e)
        {
            var control = sender as ItemsControl;
            var source = e.OriginalSource as DependencyObject;
            if (control == null || source == null)
                return;
            var container = ItemsControl.ContainerFromElement(control, source);
            object item = null;
            if (container != null)
                item = control.ItemContainerGenerator.ItemFromContainer(container);
            SetHighlightedItem(control, item == DependencyProperty.UnsetValue ? null : item);
        }

        private static void onClosed(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource == sender)
                SetHighlightedItem((DependencyObject)sender, null);
        }

        private static void onHighlightedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as UIElement;
            if (element != null)
                element.RaiseEvent(new RoutedEventArgs(HighlightedItemChangedEvent, element));
        }
    }
}
