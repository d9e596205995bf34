namespace AlroRia.Chart.UI
{
    using System.Windows;
    using System.Windows.Controls;
    using AlroRia.Chart.UI.Internals;

    /// <summary>
    /// Places each child, at its own size, at the point given by its attached X and Y within the
    /// ranges XAxis (from the left) and YAxis (from the bottom) it inherits: centred on the point,
    /// or above, left of, below or right of it as its attached Position says.
    /// </summary>
    public class ScatterPanel : Panel
    {
        /// <summary>
        /// The ranges are inherited, so that a plot area hands its axes' ranges down to the panels
        /// of its series.
        /// </summary>
        public static readonly DependencyProperty XAxisProperty = DependencyProperty.RegisterAttached("XAxis", typeof(AxisInfo), typeof(ScatterPanel),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsArrange));
        public static readonly DependencyProperty YAxisProperty = DependencyProperty.RegisterAttached("YAxis", typeof(AxisInfo), typeof(ScatterPanel),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsArrange));
        public static readonly DependencyProperty XProperty = DependencyProperty.RegisterAttached("X", typeof(double), typeof(ScatterPanel),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsParentArrange));
        public static readonly DependencyProperty YProperty = DependencyProperty.RegisterAttached("Y", typeof(double), typeof(ScatterPanel),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsParentArrange));
        public static readonly DependencyProperty PositionProperty = DependencyProperty.RegisterAttached("Position", typeof(ScatterPanelPosition), typeof(ScatterPanel),
            new FrameworkPropertyMetadata(ScatterPanelPosition.Center, FrameworkPropertyMetadataOptions.AffectsParentArrange));

        public static AxisInfo GetXAxis(DependencyObject obj) { return (AxisInfo)obj.GetValue(XAxisProperty); }
        public static void SetXAxis(DependencyObject obj, AxisInfo value) { obj.SetValue(XAxisProperty, value); }
        public static AxisInfo GetYAxis(DependencyObject obj) { return (AxisInfo)obj.GetValue(YAxisProperty); }
        public static void SetYAxis(DependencyObject obj, AxisInfo value) { obj.SetValue(YAxisProperty, value); }
        public static double GetX(DependencyObject obj) { return (double)obj.GetValue(XProperty); }
        public static void SetX(DependencyObject obj, double value) { obj.SetValue(XProperty, value); }
        public static double GetY(DependencyObject obj) { return (double)obj.GetValue(YProperty); }
        public static void SetY(DependencyObject obj, double value) { obj.SetValue(YProperty, value); }
        public static ScatterPanelPosition GetPosition(DependencyObject obj) { return (ScatterPanelPosition)obj.GetValue(PositionProperty); }
        public static void SetPosition(DependencyObject obj, ScatterPanelPosition value) { obj.SetValue(PositionProperty, value); }

        /// <summary>
        /// The children take their own size and the panel none: it fills what it is given.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement child in InternalChildren)
                child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return new Size();
        }

        /// <summary>
        /// Until both ranges are known the children are left where they are.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            AxisInfo xAxis = GetXAxis(this), yAxis = GetYAxis(this);
            if (xAxis == null || yAxis == null)
                return finalSize;
            var x = new ValueAxisProjector(xAxis, 0, finalSize.Width);
            var y = new ValueAxisProjector(yAxis, finalSize.Height, 0);
            foreach (UIElement child in InternalChildren)
            {
                Size size = child.DesiredSize;
                var point = new Point(x.GetValue(GetX(child)) - size.Width / 2, y.GetValue(GetY(child)) - size.Height / 2);
                switch (GetPosition(child))
                {
                    case ScatterPanelPosition.Top: point.Y -= size.Height / 2; break;
                    case ScatterPanelPosition.Bottom: point.Y += size.Height / 2; break;
                    case ScatterPanelPosition.Left: point.X -= size.Width / 2; break;
                    case ScatterPanelPosition.Right: point.X += size.Width / 2; break;
                }
                child.Arrange(new Rect(point, size));
            }
            return finalSize;
        }
    }
}
