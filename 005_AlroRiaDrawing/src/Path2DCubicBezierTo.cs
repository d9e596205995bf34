/*
 * Holds three adjustable points, reads and writes them as three "pt" children of a "cubicBezTo"
 * element, and turns them into a bezier segment. The read, the write and the segment all take
 * Point1, Point2 and Point3 in that order.
 */
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    class Path2DCubicBezierTo : PathElement
    {
        private AdjPoint2D point1;
        private AdjPoint2D point2;
        private AdjPoint2D point3;

        public AdjPoint2D Point1
        {
            get { return point1; }
            set { point1 = value; }
        }

        public AdjPoint2D Point2
        {
            get { return point2; }
            set { point2 = value; }
        }

        public AdjPoint2D Point3
        {
            get { return point3; }
            set { point3 = value; }
        }

        public override PathSegment Segment
        {
            // A new stroked segment is built on each get, so it uses whatever ToPoint returns for
            // the current points.
            get { return new BezierSegment(Point1.ToPoint(), Point2.ToPoint(), Point3.ToPoint(), true); }
        }

        internal override void ReadXmlCore(ReadContext context)
        {
            using (ReadContext c = context.Read("cubicBezTo"))
            {
                // The three children share one name, so only their position decides which point
                // each one fills.
                Point1 = c.ReadElementAs<AdjPoint2D>("pt");
                Point2 = c.ReadElementAs<AdjPoint2D>("pt");
                Point3 = c.ReadElementAs<AdjPoint2D>("pt");
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (WriteContext c = context.Write("cubicBezTo"))
            {
                c.WriteElementAs(Point1, "pt");
                c.WriteElementAs(Point2, "pt");
                c.WriteElementAs(Point3, "pt");
            }
        }
    }
}
