using System;
using System.Linq;
using AlroRia.Core.Serialization;
using System.Windows.Media;
using System.Windows;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// Specifies a quadratic Bezier curve.
    /// </summary>
    /// <remarks>
    /// <para>A quadratic Bezier curve is drawn from the current point to the end point specified in the last pt element. The control point for this curve is taken from the first pt element. The current point is then set to the end point of the Bezier curve. The curve drawn is guaranteed to be concave when looking from the start point to the endpoint.</para>
    /// <para>This is the same mathematical curve that is expressed in Word Processing ML drawings.</para>
    /// </remarks>
    internal class Path2DQuadBezierTo : PathElement
    {
        /// <summary>
        /// Quadratic curve command with two "pt" children: the first is the control point and the
        /// second is the end point.
        /// </summary>
        internal const String xmlName = "quadBezTo";

        private AdjPoint2D pt1;
        private AdjPoint2D pt2;

        #region IOfficeXmlSerializable Members

        internal override void ReadXmlCore(ReadContext context)
        {
            using (ReadContext c = context.Read(xmlName))
            {
                // The two reads happen in sequence, each consuming the next "pt" element. Swapping
                // them would exchange the control point and the end point.
                pt1 = c.ReadElementAs<AdjPoint2D>("pt");
                pt2 = c.ReadElementAs<AdjPoint2D>("pt");
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (WriteContext c = context.Write(xmlName))
            {
                // Writes the points in the same order as they were read, control point first, so
                // the curve is preserved on round-trip.
                c.WriteElementAs(pt1, "pt");
                c.WriteElementAs(pt2, "pt");
            }
        }

        #endregion

        #region Path2DElement Members

        public override PathSegment Segment
        {
            get { throw new NotImplementedException(); }
        }

        #endregion
    }
}
