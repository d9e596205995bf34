/*
 * Adds an IsCollapsed attached property that hides a Grid row or column by setting both its size
 * and its minimum size to zero. On collapse, the current size and minimum are first saved in two
 * further attached properties on the same definition. On expand, each one is restored only if it
 * was set locally. So a definition that was never collapsed keeps its own sizes.
 */
using System.Windows;
using System.Windows.Controls;

namespace AlroRia.Spreadsheet.UI.Internals
{
    internal class GridExtensions
    {
        #region IsCollapsed AttachedProperty
        /// <summary>
        /// Defaults to false. WPF calls sOnCollapsedChanged only when the value actually changes,
        /// so collapsing twice in a row cannot overwrite the saved sizes with zeros.
        /// </summary>
        public static readonly DependencyProperty IsCollapsedProperty = DependencyProperty.RegisterAttached("IsCollapsed", typeof(bool), typeof(GridExtensions), new UIPropertyMetadata(false, sOnCollapsedChanged));
        public static bool GetIsCollapsed(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsCollapsedProperty);
        }

        public static void SetIsCollapsed(DependencyObject obj, bool value)
        {
            obj.SetValue(IsCollapsedProperty, value);
        }

        /// <summary>
        /// Scans the local values set on the definition; the property's default value does not
        /// count, so this is true only after a Set call on that definition.
        /// </summary>
        static bool hasPreviousValue(DefinitionBase definitionBase, object property)
        {
            var localValues = definitionBase.GetLocalValueEnumerator();
            while (localValues.MoveNext())
            {
                if (localValues.Current.Property == property)
                    return true;
            }
            return false;
        }

        #region sOnCollapsedChanged

        static void sOnCollapsedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Any object that is not a RowDefinition is cast to ColumnDefinition, so the property
            // may only be attached to those two types.
            if (d is RowDefinition)
            {
                var rowDefinition = (RowDefinition)d;
                var collapsed = (bool)e.NewValue;

                if (collapsed)
                {
                    // The sizes are saved before they are zeroed; in the other order the zeros
                    // would be saved instead.
                    SetPreviousSize(rowDefinition, rowDefinition.Height);
                    SetPreviousMinimumSize(rowDefinition, rowDefinition.MinHeight);

                    // MinHeight is cleared too, because a nonzero minimum would keep the row
                    // visible; Height 2* with MinHeight 20 is stored, then becomes 0 and 0, and
                    // expanding brings back 2* and 20.
                    rowDefinition.Height = new GridLength(0);
                    rowDefinition.MinHeight = 0;
                }
                else
                {
                    // Each value is restored only if it was stored, so expanding a never-collapsed
                    // row keeps its sizes.
                    if (hasPreviousValue(rowDefinition, PreviousSizeProperty)) rowDefinition.Height = GetPreviousSize(rowDefinition);
                    if (hasPreviousValue(rowDefinition, PreviousMinimumSizeProperty)) rowDefinition.MinHeight = GetPreviousMinimumSize(rowDefinition);
                }
            }
            else
            {
                // Mirrors the row branch, using Width and MinWidth.
                var columnDefinition = (ColumnDefinition)d;
                var collapsed = (bool)e.NewValue;
                if (collapsed)
                {
                    SetPreviousSize(columnDefinition, columnDefinition.Width);
                    SetPreviousMinimumSize(columnDefinition, columnDefinition.MinWidth);

                    columnDefinition.Width = new GridLength(0);
                    columnDefinition.MinWidth = 0;
                }
                else
                {
                    if (hasPreviousValue(columnDefinition, PreviousSizeProperty)) columnDefinition.Width = GetPreviousSize(columnDefinition);
                    if (hasPreviousValue(columnDefinition, PreviousMinimumSizeProperty)) columnDefinition.MinWidth = GetPreviousMinimumSize(columnDefinition);
                }
            }
        }
        #endregion
        #endregion
        #region PreviousSize AttachedProperty
        /// <summary>
        /// Holds the saved Height or Width; a GridLength keeps pixel, Auto and star sizes alike.
        /// </summary>
        public static readonly DependencyProperty PreviousSizeProperty = DependencyProperty.RegisterAttached("PreviousSize", typeof(GridLength), typeof(GridExtensions), new UIPropertyMetadata(new GridLength(1, GridUnitType.Star)));

        public static GridLength GetPreviousSize(DependencyObject obj)
        {
            return (GridLength)obj.GetValue(PreviousSizeProperty);
        }

        public static void SetPreviousSize(DependencyObject obj, GridLength value)
        {
            obj.SetValue(PreviousSizeProperty, value);
        }
        #endregion

        #region PreviousMinimumSize AttachedProperty
        /// <summary>
        /// Holds the saved MinHeight or MinWidth.
        /// </summary>
        public static readonly DependencyProperty PreviousMinimumSizeProperty = DependencyProperty.RegisterAttached("PreviousMinimumSize", typeof(double), typeof(GridExtensions), new UIPropertyMetadata(0.0));

        public static double GetPreviousMinimumSize(DependencyObject obj)
        {
            return (double)obj.GetValue(PreviousMinimumSizeProperty);
        }

        public static void SetPreviousMinimumSize(DependencyObject obj, double value)
        {
            obj.SetValue(PreviousMinimumSizeProperty, value);
        }
        #endregion 
    }
}
