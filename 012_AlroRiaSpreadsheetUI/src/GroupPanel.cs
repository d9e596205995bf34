/*
 * Lays out row or column headers at explicit positions instead of stacking them by size. Each
 * child sits at its attached ChildOffset minus the panel's ContainerOffset along the Orientation
 * axis, and is stretched across the full cross-axis size. For example, vertical, ChildOffset 120
 * and ContainerOffset 100 place a child at y 20. Measuring sums the children along the main axis
 * and takes the largest child across it. The main-axis size is then replaced by the available size
 * whenever that is below 5000.
 */
namespace AlroRia.Spreadsheet.UI
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Panel that stacks rows or columns with groupings indented.
    /// </summary>
    public class GroupPanel : Panel
    {
        /// <summary>
        /// Children are positioned only from their offsets, so they can overlap or leave gaps
        /// regardless of their order in Children.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            double totalMinorAxis = 0.0;
            double offset = ContainerOffset;

            foreach (UIElement child in this.Children)
            {
                double location = GroupPanel.GetChildOffset(child) - offset;
                if (this.Orientation == Orientation.Vertical)
                {
                    child.Arrange(new Rect(new Point(0.0, location),
                        new Size(finalSize.Width, child.DesiredSize.Height)));
                    totalMinorAxis = Math.Max(totalMinorAxis, location + child.DesiredSize.Height);
                }
                else
                {
                    child.Arrange(new Rect(new Point(location, 0.0),
                        new Size(child.DesiredSize.Width, finalSize.Height)));
                    totalMinorAxis = Math.Max(totalMinorAxis, location + child.DesiredSize.Width);
                }
            }

            // The base implementation returns finalSize, so the panel claims all of the space it
            // was given.
            return base.ArrangeOverride(finalSize);
        }

        /// <summary>
        /// Shared shift subtracted from every child offset. Changing it only re-arranges the panel
        /// and does not re-measure it.
        /// </summary>
        public static readonly DependencyProperty ContainerOffsetProperty =
            DependencyProperty.Register("ContainerOffset", typeof(double), typeof(GroupPanel),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsArrange));

        public double ContainerOffset
        {
            get { return (double)this.GetValue(ContainerOffsetProperty); }
            set { this.SetValue(ContainerOffsetProperty, value); }
        }

        /// <summary>
        /// Defaults to Horizontal. The Inherits flag lets descendants read the value set on the
        /// panel.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register("Orientation", typeof(Orientation), typeof(GroupPanel),
            new FrameworkPropertyMetadata(Orientation.Horizontal,
                FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.Inherits));

        public Orientation Orientation
        {
            get { return (Orientation)this.GetValue(OrientationProperty); }
            set { this.SetValue(OrientationProperty, value); }
        }

        /// <summary>
        /// Attached per child. A change re-arranges the child and re-measures its parent.
        /// </summary>
        public static readonly DependencyProperty ChildOffsetProperty =
            DependencyProperty.RegisterAttached("ChildOffset", typeof(double), typeof(GroupPanel),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsParentMeasure));

        public static double GetChildOffset(DependencyObject obj)
        {
            return (double)obj.GetValue(ChildOffsetProperty);
        }

        public static void SetChildOffset(DependencyObject obj, double value)
        {
            obj.SetValue(ChildOffsetProperty, value);
        }

        /// <summary>
        /// Children are measured with the panel's full available size, and no offset is taken into
        /// account.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            Size sizeAvailable = new Size();

            foreach (UIElement child in this.Children)
            {
                child.Measure(availableSize);

                Size childSize = child.DesiredSize;
                sizeAvailable = this.Orientation == Orientation.Vertical ?
                    new Size(Math.Max(sizeAvailable.Width, childSize.Width), sizeAvailable.Height + childSize.Height) :
                    new Size(sizeAvailable.Width + childSize.Width, Math.Max(sizeAvailable.Height, childSize.Height));
            }

            if (this.Orientation == Orientation.Horizontal)
            {
                // Horizontal with 800 available and children summing to 1200 reports 800. With
                // infinite or 5000-plus width it reports the 1200 sum.
                if (availableSize.Width < 5000.0)
                    sizeAvailable = new Size(availableSize.Width, sizeAvailable.Height);
            }
            else
            {
                if (availableSize.Height < 5000.0)
                    sizeAvailable = new Size(sizeAvailable.Width, availableSize.Height);
            }

            return sizeAvailable;
        }
    }
}
