/*
 * Draws the outline around a spreadsheet selection as a custom-rendered WPF control. OnRender
 * builds two geometries from the control's actual size each time it runs. The first is a band
 * three units thick, filled with Background. The second is a one-unit white line traced just
 * outside the band's outer edge and just inside its inner edge. Both come from GetBorderPoints,
 * which yields the ten corners of one polygon whose band leaves a small gap at one corner.
 * IsFullColumn puts that gap at the top right, IsFullRow at the bottom left, and otherwise it sits
 * at the bottom right.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AlroRia.Spreadsheet.UI
{
    //http://msdn.microsoft.com/en-us/library/ff765159.aspx
    //http://stackoverflow.com/questions/6335331/why-is-my-defininggeometry-not-affecting-precise-clickable-polygon-area
    internal class SelectionOutline : Control
    {
        /// <summary>
        /// Registered with AffectsRender, so changing it invalidates the visual and OnRender
        /// rebuilds the outline with the gap moved; it defaults to false.
        /// </summary>
        public static readonly DependencyProperty IsFullRowProperty = DependencyProperty.Register(
            "IsFullRow", typeof(bool), typeof(SelectionOutline), 
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// GetBorderPoints checks this before IsFullRow, so when both are true the full-column
        /// shape is drawn.
        /// </summary>
        public static readonly DependencyProperty IsFullColumnProperty = DependencyProperty.Register(
            "IsFullColumn", typeof(bool), typeof(SelectionOutline),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public bool IsFullRow
        {
            get { return (bool)GetValue(IsFullRowProperty); }
            set { SetValue(IsFullRowProperty, value); }
        }

        public bool IsFullColumn
        {
            get { return (bool)GetValue(IsFullColumnProperty); }
            set { SetValue(IsFullColumnProperty, value); }
        }

        /// <summary>
        /// Fill shape: an unclosed figure starting at (0,0), which is also the last point
        /// GetBorderPoints yields at offset 0, so the outline ends where it began.
        /// </summary>
        protected Geometry DefiningGeometry
        {
            get
            {
                var geometry = new PathGeometry();
                var figure = new PathFigure(new Point(), GetSegments(), false);
                geometry.Figures.Add(figure);
                return geometry;
            }
        }

        /// <summary>
        /// Stroke shape: the same outline pushed one unit outward on its outer edges and one unit
        /// inward on its inner edges; the figure starts at (-1,-1), the last point yielded at
        /// offset 1.
        /// </summary>
        protected Geometry BorderGeometry
        {
            get
            {
                var geometry = new PathGeometry();
                var figure = new PathFigure(new Point(-1, -1), GetBorderSegments(), false);
                geometry.Figures.Add(figure);
                return geometry;
            }
        }

        /// <summary>
        /// Each point becomes a stroked line segment, using the 6-unit gap size and offset 1 that
        /// BorderGeometry needs.
        /// </summary>
        IEnumerable<PathSegment> GetBorderSegments()
        {
            return GetBorderPoints(ActualWidth, ActualHeight, 6, 1).Select(p => new LineSegment(p, true));
        }

        /// <summary>
        /// The fill is drawn first with no pen, then the white 1-unit pen strokes the offset
        /// outline over it; both geometries are rebuilt from ActualWidth and ActualHeight on every
        /// render.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            drawingContext.DrawGeometry(Background, null, DefiningGeometry);
            drawingContext.DrawGeometry(null, new Pen(Brushes.White, 1), BorderGeometry);
        }

        /// <summary>
        /// Returns true only when the left border thickness is NaN; any other value, zero included,
        /// gives false.
        /// </summary>
        internal bool IsPenNoOp
        {
            get
            {
                double num = this.BorderThickness.Left;
                if (!double.IsNaN(num))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Width of the band in device-independent units, shared by every point list.
        /// </summary>
        readonly double Thickness = 3;

        /// <summary>
        /// Fill segments use the same points as the border but with offset 0, so the outer edge of
        /// the fill lies exactly on the control's bounds.
        /// </summary>
        IEnumerable<PathSegment> GetSegments()
        {
            foreach (var p in GetBorderPoints(ActualWidth, ActualHeight, 6, 0))
                yield return new LineSegment(p, true);
        }

        /// <summary>
        /// Yields the ten points of the bottom-right-gap outline with no offset applied; the
        /// parameters named ActualWidth and ActualHeight shadow the control's own properties.
        /// </summary>
        IEnumerable<Point> GetPoints(double ActualWidth, double ActualHeight, double m, double offset)
        {
            yield return new Point(ActualWidth, 0); //1
            yield return new Point(ActualWidth, ActualHeight - m); //2
            yield return new Point(ActualWidth - Thickness, ActualHeight - m); //3
            yield return new Point(ActualWidth - Thickness, Thickness); //4
            yield return new Point(Thickness, Thickness); //5
            yield return new Point(Thickness, ActualHeight - Thickness);//6
            yield return new Point(ActualWidth - m, ActualHeight - Thickness); //7
            yield return new Point(ActualWidth - m, ActualHeight); //8
            yield return new Point(0, ActualHeight); //9
            yield return new Point(0, 0); //10
        }

        /// <summary>
        /// Outer edges sit at -offset and at size+offset, and inner edges at Thickness+offset and
        /// at size-Thickness-offset, so a larger offset widens the band on both sides. Example for
        /// the default branch with width 100, height 20 and offset 0: (100,0), (100,14), (97,14),
        /// (97,3), (3,3), (3,17), (94,17), (94,20), (0,20), (0,0). This leaves the corner from
        /// (94,14) to (100,20) unfilled.
        /// </summary>
        IEnumerable<Point> GetBorderPoints(double ActualWidth, double ActualHeight, double m, double offset)
        {
            // Full-column shape: the top band stops m units before the right edge and the right
            // band starts m+1 units below the top, so the gap is at the top-right corner.
            if (IsFullColumn)
            {
                //not reaching end

                yield return new Point(ActualWidth + offset - m, -offset); //1
                yield return new Point(ActualWidth + offset - m, Thickness + offset); //2
                yield return new Point(Thickness + offset, Thickness + offset); //3
                yield return new Point(Thickness + offset, ActualHeight - Thickness - offset); //4
                yield return new Point(ActualWidth - Thickness - offset, ActualHeight - Thickness - offset); //5
                yield return new Point(ActualWidth - Thickness - offset, -offset + m + 1); //6
                yield return new Point(ActualWidth + offset, -offset + m + 1); //7
                yield return new Point(ActualWidth + offset, ActualHeight + offset); //8
                yield return new Point(-offset, ActualHeight + offset); //9
                yield return new Point(-offset, -offset); //10
            }
            else if (IsFullRow)
            {
                //reaching end
                yield return new Point(ActualWidth + offset, -offset); //1
                // Full-row shape: the bottom band starts m+1 units from the left and the left band
                // stops m units above the bottom, so the gap is at the bottom-left corner.
                yield return new Point(ActualWidth + offset, ActualHeight + offset); //2
                yield return new Point(-offset + m + 1, ActualHeight + offset); //3
                yield return new Point(-offset + m + 1, ActualHeight - Thickness - offset); //4
                yield return new Point(ActualWidth - Thickness - offset, ActualHeight - Thickness - offset); //5
                yield return new Point(ActualWidth - Thickness - offset, Thickness + offset); //6
                yield return new Point(Thickness + offset, Thickness + offset); //7
                yield return new Point(Thickness + offset, ActualHeight - m + offset); //8
                yield return new Point(-offset, ActualHeight - m + offset); //9
                yield return new Point(-offset, -offset); //10
            }
            else
            {
                // Default shape: the right band stops m units above the bottom and the bottom band
                // stops m units before the right edge, so the gap is at the bottom-right corner.
                yield return new Point(ActualWidth + offset, -offset); //1
                yield return new Point(ActualWidth + offset, ActualHeight + offset - m); //2
                yield return new Point(ActualWidth - offset - Thickness, ActualHeight + offset - m);
                yield return new Point(ActualWidth - offset - Thickness, Thickness + offset);
                yield return new Point(Thickness + offset, Thickness + offset); //5
                yield return new Point(Thickness + offset, ActualHeight - Thickness - offset); //6
                yield return new Point(ActualWidth + offset - m, ActualHeight - Thickness - offset);
                yield return new Point(ActualWidth + offset - m, ActualHeight + offset);
                yield return new Point(-offset, ActualHeight + offset); //9
                yield return new Point(-offset, -offset); //10
            }

        }
    }
}
