/*
 * Adorner that draws a preview copy of an element over the element it adorns and can move it. Its
 * only visual child is a Decorator that wraps a disabled Control styled with the given style. A
 * shared TranslateTransform on the Decorator is moved through OffsetX and OffsetY.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
    sealed class PreviewAdorner : Adorner
    {
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The preview is arranged over the whole area given to the adorner.
            _decorator.Arrange(new Rect(new Point(), finalSize));

            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            // There is exactly one child, so any index other than 0 is rejected.
            if (index != 0)
            {
                throw new System.ArgumentException();
            }

            return _decorator;
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        public double OffsetX
        {
            get
            {
                return Translation.X;
            }
            set
            {
                Translation.X = value;
            }
        }

        public double OffsetY
        {
            get
            {
                return Translation.Y;
            }
            set
            {
                Translation.Y = value;
            }
        }

        private Decorator _decorator;
        private TranslateTransform Translation;

        public PreviewAdorner(FrameworkElement gridSplitter, Style previewStyle)
            : base(gridSplitter)
        {
            Control c = new Control();
            c.Style = previewStyle;
            // Disabling the preview control keeps it from taking input.
            c.IsEnabled = false;
            c.Background = Brushes.Yellow;
            c.SetValue(Grid.RowProperty, 0);
            c.SetValue(Grid.RowSpanProperty, 3);

            Translation = new TranslateTransform();

            _decorator = new Decorator();
            _decorator.Child = c;
            // The transform shifts only the rendering, so changing the offsets needs no new layout
            // pass.
            _decorator.RenderTransform = Translation;

            // Adding the child as a visual child, together with the count and child overrides
            // above, puts the Decorator into the visual tree.
            AddVisualChild(_decorator);
        }
    }
}
