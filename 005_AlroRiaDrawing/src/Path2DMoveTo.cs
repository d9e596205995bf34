using System;
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// Starts a new figure at Point; it has no segment, Path2D takes its point as the start.
    /// </summary>
    class Path2DMoveTo : PathElement
    {
        private AdjPoint2D pt;

        public AdjPoint2D Point
        {
            get { return pt; }
            set { pt = value; }
        }

        public override PathSegment Segment
        {
            get { throw new NotSupportedException(); }
        }

        internal override void ReadXmlCore(ReadContext context)
        {
            using (ReadContext c = context.Read("moveTo"))
            {
                Point = c.ReadElementAs<AdjPoint2D>("pt");
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (WriteContext c = context.Write("moveTo"))
            {
                c.WriteElementAs(Point, "pt");
            }
        }
    }
}
