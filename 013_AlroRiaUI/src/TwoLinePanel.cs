/*
 * Arranges a TwoLineControl's items in one horizontal row, or splits them into a top line and a
 * bottom line when that ancestor's UsesTwoLines is set, with each line centred horizontally.
 * Measure and arrange run the same greedy split, so both agree on which items go on each line.
 * Every layout pass looks up the TwoLineControl ancestor through WindowServices.GetAncestor and
 * reads its flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace AlroRia.UI
{
    internal class TwoLinePanel : StackPanel
    {
        public TwoLinePanel()
        {
            // MinWidth also acts as the threshold: while the items together are no wider than
            // this, the split keeps all items but the last on the first line.
            MinWidth = 40;
            Orientation = Orientation.Horizontal;
        }

        private static void onTwoLineChanged(DependencyObject target, DependencyPropertyChangedEventArgs args)
        {
            Debug.WriteLine("changed");
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // parent is used without a null check, so the panel must sit inside a TwoLineControl.
            var parent = WindowServices.GetAncestor<TwoLineControl>(this);
            bool usesTwoLines = parent.UsesTwoLines;
            if (!usesTwoLines)
                return base.ArrangeOverride(finalSize);

            var elements = new List<FrameworkElement>();
            foreach (FrameworkElement element in Children)
                elements.Add(element);
            if (elements.Count == 0)
                return new Size();
            // A single item takes the whole slot, on one line.
            if (elements.Count == 1) {
                elements[0].Arrange(new Rect(new Point(), finalSize));
                return finalSize;
            }
            var sum = elements.Sum(c => c.DesiredSize.Width);
            // When the total width does not exceed MinWidth, the loop below always grows the first
            // line, leaving only the last item on the second.
            var widthReached = (sum > MinWidth);
            var first = new Size();
            var second = new Size();
            int firstIndex = 0;
            int secondIndex = elements.Count - 1;
            first = computeSize(first, elements[firstIndex].DesiredSize);
            second = computeSize(second, elements[secondIndex].DesiredSize);
            while ((secondIndex - firstIndex) > 1) {
                if (first.Width < second.Width || !widthReached) {
                    firstIndex++;
                    first = computeSize(first, elements[firstIndex].DesiredSize);
                }
                else {
                    secondIndex--;
                    second = computeSize(second, elements[secondIndex].DesiredSize);
                }
            }
            // Centres the first line by starting at half the spare width; y is the line height
            // shared by both lines.
            var x = finalSize.Width - first.Width;
            var y = Math.Max(first.Height, second.Height);
            x = x / 2;
            for (int j = 0; j <= firstIndex; j++) {
                var element = elements[j];
                // Each item is centred vertically within a line of height y.
                element.Arrange(new Rect(new Point(x, (y - element.DesiredSize.Height) / 2), element.DesiredSize));
                x += element.DesiredSize.Width;
            }
            x = finalSize.Width - second.Width;
            x = x / 2;
            for (int j = secondIndex; j <= elements.Count - 1; j++) {
                var element = elements[j];
                // The second line is offset downward by one line height.
                element.Arrange(new Rect(new Point(x, y + (y - element.DesiredSize.Height) / 2), element.DesiredSize));
                x += element.DesiredSize.Width;
            }
            return finalSize;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            var parent = WindowServices.GetAncestor<TwoLineControl>(this);
            bool usesTwoLines = parent.UsesTwoLines;
            if (!usesTwoLines)
                return base.MeasureOverride(constraint);

            var elements = new List<FrameworkElement>();
            foreach (FrameworkElement element in Children)
                elements.Add(element);
            if (elements.Count == 0)
                return new Size();
            foreach (var element in elements)
            {
                // Every child is measured against the full constraint, not against a per-line
                // share.
                element.Measure(constraint);
            }
            if (elements.Count == 1)
                return elements[0].DesiredSize;

            var sum = elements.Sum(c => c.DesiredSize.Width);
            var widthReached = (sum > MinWidth);
            var first = new Size();
            var second = new Size();
            int firstIndex = 0;
            int secondIndex = elements.Count - 1;
            first = computeSize(first, elements[firstIndex].DesiredSize);
            second = computeSize(second, elements[secondIndex].DesiredSize);
            while ((secondIndex - firstIndex) > 1) {
                if (first.Width < second.Width || !widthReached) {
                    firstIndex++;
                    first = computeSize(first, elements[firstIndex].DesiredSize);
                }
                else {
                    secondIndex--;
                    second = computeSize(second, elements[secondIndex].DesiredSize);
                }
            }        
            // Height covering the two lines
            var height = Math.Max(first.Height, second.Height);
            // Reports the width of the wider line, and twice the shared line height.
            return new Size(Math.Max(first.Width, second.Width), height + height);
        }

        private static Size computeSize(Size size, Size desiredSize)
        {
            // Appends an item to a line: the widths add, and the height is the taller of the two.
            return new Size(size.Width + desiredSize.Width, Math.Max(size.Height, desiredSize.Height));
        }
    }
}
