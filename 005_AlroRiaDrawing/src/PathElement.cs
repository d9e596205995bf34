/*
 * Base for the segments of a custom geometry path. ReadPathElement checks the current element
 * name, creates the matching subclass for moveTo, lnTo, close, cubicBezTo, arcTo or quadBezTo, and
 * has it read itself through ReadXmlCore. The explicit interface methods forward to that same
 * ReadXmlCore and WriteXmlCore pair. Each subclass also supplies Segment, its WPF path segment.
 */
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;
using System.Windows.Media;


namespace AlroRia.Drawing
{
    public abstract class PathElement : IOfficeXmlSerializable
    {
        #region IOfficeXmlSerializable Members
        /// <summary>
        /// Each subclass implements this getter to give the WPF segment for its own element.
        /// </summary>
        public abstract PathSegment Segment { get; }

        internal abstract void ReadXmlCore(ReadContext context);

        internal abstract void WriteXmlCore(WriteContext context);

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            this.ReadXmlCore(context);
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            this.WriteXmlCore(context);
        }

        #endregion

        /// <summary>
        /// Each subclass's ReadXmlCore opens the element by its own name, so every case label must
        /// match that name. For example, "arcTo" creates a Path2DArcTo, which opens "arcTo" and
        /// keeps wR, hR, stAng and swAng as strings.
        /// </summary>
        internal static PathElement ReadPathElement(ReadContext c)
        {
            switch (c.ReaderLocalName)
            {
                case "moveTo":
                    Path2DMoveTo mT = new Path2DMoveTo();
                    mT.ReadXmlCore(c);
                    return mT;
                case "lnTo":
                    Path2DLineTo lnTo = new Path2DLineTo();
                    lnTo.ReadXmlCore(c);
                    return lnTo;
                case "close":
                    Path2DClose cls = new Path2DClose();
                    cls.ReadXmlCore(c);
                    return cls;
                case "cubicBezTo":
                    Path2DCubicBezierTo cs = new Path2DCubicBezierTo();
                    cs.ReadXmlCore(c);
                    return cs;
                case "arcTo":
                    Path2DArcTo at = new Path2DArcTo();
                    at.ReadXmlCore(c);
                    return at;
                case "quadBezTo":
                    Path2DQuadBezierTo qbz = new Path2DQuadBezierTo();
                    qbz.ReadXmlCore(c);
                    return qbz;
                // Unknown names return null without reading the element, leaving the caller to
                // decide how to skip it or stop.
                default:
                    return null;
            }
        }
    }
}
