using System;
using System.Windows;
using System.Windows.Media;

namespace AlroRia.UI.Internals
{
    /// <summary>
    /// Snaps rectangles of an element to whole device pixels, so edges drawn or arranged with it
    /// stay sharp. Without a presentation source (not shown yet) one unit is one pixel.
    /// </summary>
    public class LayoutRounder
    {
        private readonly Matrix _toDevice = Matrix.Identity;
        private readonly Matrix _fromDevice = Matrix.Identity;

        public LayoutRounder(Visual element)
        {
            var source = PresentationSource.FromVisual(element);
            if (source != null && source.CompositionTarget != null)
            {
                _toDevice = source.CompositionTarget.TransformToDevice;
                _fromDevice = source.CompositionTarget.TransformFromDevice;
            }
        }

        /// <summary>
        /// Rounds the corners, not the size, so neighbouring rectangles still meet. At 120 dpi,
        /// (0.5, 0.5, 10, 10) becomes (0.8, 0.8, 9.6, 9.6).
        /// </summary>
        public Rect RoundRect(Rect rect)
        {
            if (rect.IsEmpty)
                return rect;
            return new Rect(round(rect.TopLeft), round(rect.BottomRight));
        }

        private Point round(Point point)
        {
            var device = _toDevice.Transform(point);
            return _fromDevice.Transform(new Point(Math.Round(device.X), Math.Round(device.Y)));
        }
    }
}
