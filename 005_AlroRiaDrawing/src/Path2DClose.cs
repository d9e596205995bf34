/*
 * A path element with no data of its own: reading and writing each open an empty "close" element,
 * and it supplies no segment.
 */
using System;
using System.Windows;
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    class Path2DClose : PathElement
    {
        public override PathSegment Segment
        {
            // Asking this element for a segment throws, so code that builds geometry from Segment
            // has to skip it.
            get { throw new NotSupportedException(); }
        }

        internal override void ReadXmlCore(ReadContext context)
        {
            using (context.Read("close")) { }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (context.Write("close")) { }
        }
    }
}
