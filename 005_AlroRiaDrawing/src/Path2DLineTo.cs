/*
 * Holds one adjustable point, read and written as the single "pt" child of a "lnTo" element and
 * exposed as a stroked line segment to that point.
 */
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    class Path2DLineTo : PathElement
    {
        private AdjPoint2D pt;

        public AdjPoint2D Point
        {
            get { return pt; }
            set { pt = value; }
        }

        public override PathSegment Segment
        {
            // A new segment is built on each get from the point's current ToPoint value.
            get { return new LineSegment(Point.ToPoint(), true); }
        }

        internal override void ReadXmlCore(ReadContext context)
        {
            using (ReadContext c = context.Read("lnTo"))
            {
                Point = c.ReadElementAs<AdjPoint2D>("pt");
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (WriteContext c = context.Write("lnTo"))
            {
                c.WriteElementAs(Point, "pt");
            }
        }
    }
}
