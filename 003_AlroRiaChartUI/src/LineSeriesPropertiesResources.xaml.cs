/*
 * Code-behind for a resource dictionary, plus a helper that turns a polyline into a smooth curve.
 * LineSmoother produces one cubic Bezier per pair of neighbouring points and chooses control
 * points so the curve passes through every point with a continuous tangent. With two points or
 * fewer it returns the straight polyline.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Diagnostics.Contracts;
using AlroRia.Chart.UI.Internals;

namespace AlroRia.Chart.UI
{
    public partial class LineSeriesPropertiesResources : ResourceDictionary
    {
		public LineSeriesPropertiesResources()
        {
            InitializeComponent();
        }
    }


    class LineSmoother
    {
        readonly PointCollection points;

        double k = 1;

        public LineSmoother(PointCollection points)
        {
            this.points = points;
        }

        public PolyBezierSegment GetBezierSegment()
        {
            Contract.Assert(points.Count >= 3);

            PolyBezierSegment curve = new PolyBezierSegment();

            // Each step adds the two control points and the end point of the curve from points[i]
            // to points[i + 1], so the figure must already start at points[0]. At either end, a
            // missing neighbour is replaced by reflecting the adjacent point.
            for (int i = 0; i <= points.Count - 2; i++)
            {
                Point priorPoint;
                Point point = points[i];
                Point nextPoint = points[i + 1];

                if (i == 0)
                    priorPoint = point + (point - nextPoint);
                else
                    priorPoint = points[i - 1];

                Point furtherNextPoint;
                if (i == points.Count - 2)
                    furtherNextPoint = nextPoint + (nextPoint - point);
                else
                    furtherNextPoint = points[i + 2];

                Point c1, c2, c3;
                // The first call gives point's outgoing control point (c1) and the second gives
                // nextPoint's incoming control point (c2); the other outputs are discarded.
                GetControlPoints(priorPoint, point, nextPoint, out c3, out c1);
                GetControlPoints(point, nextPoint, furtherNextPoint, out c2, out c3);

                curve.Points.Add(c1);
                curve.Points.Add(c2);
                curve.Points.Add(nextPoint);
            }

            return curve;
        }

        /// <summary>
        /// Takes the midpoints of ab and bc and finds the point d that divides the line between
        /// them in the ratio of the lengths of ab and bc. It then shifts both midpoints by b - d so
        /// that this line passes through b. Example: a (0,0), b (2,0) and c (2,2) give midpoints
        /// (1,0) and (2,1), a ratio of 0.5 and d (1.5,0.5), so before is (1.5,-0.5) and after is
        /// (2.5,0.5).
        /// </summary>
        private void GetControlPoints(Point a, Point b, Point c, out Point before, out Point after)
        {
            var v1 = b - a;
            var v2 = c - b;

            var h1 = a + v1 / 2;
            var h2 = b + v2 / 2;

            var hr = v1.Length / (v1.Length + v2.Length);

            var d = h1 + (h2 - h1) * hr;

            before = h1 + (b - d);
            after = h2 + (b - d);
        }

        internal PathSegment GetSegment()
        {
            if (points.Count > 2)
                return GetBezierSegment();
            else
                return new PolyLineSegment(points, true);
        }
    }
}
