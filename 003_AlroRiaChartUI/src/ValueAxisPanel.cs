/*
 * Places children along a value axis, each at the pixel point of its attached Value.
 * MeasureOverride adds up the children's desired sizes along Orientation and clamps the total to
 * the available space. ArrangeOverride builds a ValueAxisProjector from Minimum, Maximum, the
 * final length and the panel's attached ValueAxisOrientation. It then shifts each child by
 * TickLabelPosition so that the child sits centered on its point, before it or after it. Minimum,
 * Maximum, TickLabelPosition and ValueAxisOrientation trigger arrange only, while Orientation also
 * triggers measure.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using AlroRia.Drawing.UI;
using AlroRia.UI.Internals;

namespace AlroRia.Chart.UI
{
    public class ValueAxisPanel : Panel
    {
        #region protected override Size ArrangeOverride(System.Windows.Size finalSize)

        protected override Size ArrangeOverride(Size finalSize)
        {
            AxisOrientation ao = GetValueAxisOrientation(this);
            Orientation orientation = this.Orientation;
            TickLabelPosition tlp = this.TickLabelPosition;

            // With None, every child is arranged into an empty rect at the origin, so no label
            // takes space, and the panel still returns the full final size.
            if (tlp == TickLabelPosition.None)
            {
                foreach (UIElement child in InternalChildren)
                {
                    child.Arrange(new Rect(0, 0, 0, 0));
                }

                return base.ArrangeOverride(finalSize);
            }

            LayoutRounder rounder = new LayoutRounder(this);

            ValueAxisProjector vap;

            // Horizontal axes span 0 to width; vertical ones pass the pixel ends reversed, height
            // then 0, since WPF's y grows downward.
            if (orientation == Orientation.Horizontal)
                vap = new ValueAxisProjector(Minimum, Maximum, 0, finalSize.Width, ao);
            else
                vap = new ValueAxisProjector(Minimum, Maximum, finalSize.Height, 0, ao);

            foreach (UIElement child in InternalChildren)
            {
                Size desiredSize;
                Point position;

                double x;

                if (orientation == Orientation.Vertical)
                {
                    // Vertical labels span the full panel width and keep their own height, so the
                    // offset below moves them along y only.
                    desiredSize = new Size(finalSize.Width, child.DesiredSize.Height);

                    // Default (NextTo included) centers the label: a 20-pixel-high label gets x =
                    // 10 and runs from 10 above its point to 10 below. High ends the label at the
                    // point, and Low starts it there.
                    switch (tlp)
                    {
                    default:
                        x = desiredSize.Height / 2;
                        break;

                    case TickLabelPosition.High:
                        x = desiredSize.Height;
                        break;

                    case TickLabelPosition.Low:
                        x = 0;
                        break;
                    }

                    // GetValue(child) resolves to the static attached-property getter because
                    // child is a DependencyObject, so it reads this child's Value.
                    position = new Point(0, vap.GetValue(GetValue(child)) - x);
                }
                else
                {
                    // Horizontal labels span the full panel height; a 40-pixel-wide label in the
                    // default position gets x = 20 and is centered on its point.
                    desiredSize = new Size(child.DesiredSize.Width, finalSize.Height);

                    switch (tlp)
                    {
                    default:
                        x = desiredSize.Width / 2;
                        break;

                    case TickLabelPosition.High:
                        x = desiredSize.Width;
                        break;

                    case TickLabelPosition.Low:
                        x = 0;
                        break;
                    }
                    

                    position = new Point(vap.GetValue(GetValue(child)) - x, 0);
                }

                // Each rect goes through the LayoutRounder built for this panel before the child
                // is arranged.
                child.Arrange(rounder.RoundRect(new Rect(position, desiredSize)));
            }

            return base.ArrangeOverride(finalSize);
        }
        #endregion

        #region public TickLabelPosition TickLabelPosition {get; set;}

        /// <summary>
        /// Defaults to NextTo; a change re-runs arrange only.
        /// </summary>
        public TickLabelPosition TickLabelPosition    
        {
            get {return (TickLabelPosition)GetValue(TickLabelPositionProperty);}
            set { SetValue(TickLabelPositionProperty, value); }
        }

        public static readonly DependencyProperty TickLabelPositionProperty =
            DependencyProperty.Register("TickLabelPosition", typeof(TickLabelPosition), typeof(ValueAxisPanel), new FrameworkPropertyMetadata(TickLabelPosition.NextTo, FrameworkPropertyMetadataOptions.AffectsArrange));

        #endregion

        #region protected override Size MeasureOverride(Size availableSize)

        protected override Size MeasureOverride(Size availableSize)
        {
            bool horiz;

            horiz = this.Orientation == Orientation.Horizontal;

            Size desiredSize;

            desiredSize = new Size();

            // Each child is measured against the whole available size, not a share of it.
            foreach (UIElement child in InternalChildren)
            {
                child.Measure(availableSize);


                // Along the axis the desired lengths add up, and across it the largest wins, so
                // three 30x12 labels laid out horizontally give 90x12.
                if (horiz)
                {
                    desiredSize.Width = desiredSize.Width + child.DesiredSize.Width;
                    desiredSize.Height = Math.Max(desiredSize.Height, child.DesiredSize.Height);
                }
                else
                {
                    desiredSize.Height = desiredSize.Height + child.DesiredSize.Height;
                    desiredSize.Width = Math.Max(desiredSize.Width, child.DesiredSize.Width);
                }
            }

            // Clamped to the available size; an infinite available size leaves the sum unchanged,
            // and a panel with no children gives 0x0.
            desiredSize = new Size(
                Math.Min(availableSize.Width, desiredSize.Width),
                Math.Min(availableSize.Height, desiredSize.Height)
                );

            return desiredSize;
        }
        #endregion

        #region Value AttachedProperty

        /// <summary>
        /// Attached Value that ArrangeOverride projects for each child; it defaults to 0.0.
        /// </summary>
        public static double GetValue(DependencyObject obj)
        {
            return (double)obj.GetValue(ValueProperty);
        }

        public static void SetValue(DependencyObject obj, double value)
        {
            obj.SetValue(ValueProperty, value);
        }

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.RegisterAttached("Value", typeof(double), typeof(FrameworkElement), new UIPropertyMetadata(0.0));

        #endregion

        #region Minimum DependencyProeprty

        /// <summary>
        /// Minimum and Maximum default to 0 and 1; both feed the projector and trigger arrange
        /// only.
        /// </summary>
        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(double), typeof(ValueAxisPanel), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsArrange));
        #endregion

        #region Maximum DependencyProeprty

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum", typeof(double), typeof(ValueAxisPanel), new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsArrange));
        #endregion

        #region Orientation DependencyProperty

        /// <summary>
        /// Orientation is the only panel property that also affects measure, since it decides which
        /// dimension the children add up along.
        /// </summary>
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register("Orientation", typeof(Orientation), typeof(ValueAxisPanel), new FrameworkPropertyMetadata(Orientation.Horizontal, FrameworkPropertyMetadataOptions.AffectsMeasure|FrameworkPropertyMetadataOptions.AffectsArrange));

        #endregion

        #region ValueAxixOrientation AttachedProperty

        /// <summary>
        /// ArrangeOverride reads this from the panel itself and passes it to the projector; it
        /// defaults to MinimumToMaximum.
        /// </summary>
        public static AxisOrientation GetValueAxisOrientation(DependencyObject obj)
        {
            return (AxisOrientation)obj.GetValue(ValueAxisOrientationProperty);
        }

        public static void SetValueAxisOrientation(DependencyObject obj, AxisOrientation value)
        {
            obj.SetValue(ValueAxisOrientationProperty, value);
        }

        public static readonly DependencyProperty ValueAxisOrientationProperty =
            DependencyProperty.RegisterAttached("ValueAxisOrientation", typeof(AxisOrientation), typeof(FrameworkElement), new FrameworkPropertyMetadata(AxisOrientation.MinimumToMaximum, FrameworkPropertyMetadataOptions.AffectsArrange));
        #endregion

    }
}
